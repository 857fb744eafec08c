/*
 * Drives the application's main window from xUnit tests on one STA thread that runs a WinForms
 * message loop, and sends every control access to that thread through Invoke on a hidden control
 * created there. A 50 ms timer on that thread records the text of each open message box in Boxes
 * and closes the box with Answer, so a modal box never blocks a test. Reflection reaches private
 * fields, methods and the protected On... raisers. Timers are switched off after Open, StartBot
 * and each Tick, so time moves only when a test ticks them. Test parallelization is disabled
 * because all tests share this thread, Boxes and the settings folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace A.Tests
{
    // Runs the main window on one UI thread as the start does, answers its message boxes and raises
    // the events of its controls, as a user's clicks would.
    public static class Desk
    {
        public const string Key = "B463AAFBCBF17588A95703B009BC8232", Secret = "2435458535246f6ad75eb44621cd7e39";
        public const string InfoKey = "97A7011A063C3D9C5BB6F94E23CE8518", InfoSecret = "353eda8cd3cf10eae750eff67d78ceae";
        /// <summary>
        /// Written by the timer on the UI thread and read or cleared by the test thread, so every
        /// access takes a lock on the list itself.
        /// </summary>
        public static readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// The reply given to each message box. A test sets it before the action that raises a box
        /// asking a question.
        /// </summary>
        public static DialogResult Answer = DialogResult.Yes;
        public static readonly string Folder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/simple_bot/yobit_bot";
        /// <summary>
        /// Lets Get, Set, Call and AnswerBoxes reach private, public, instance and static members
        /// alike.
        /// </summary>
        private const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Invoke on this control runs delegates on the UI thread, because its handle was created
        /// there.
        /// </summary>
        private static Control ui;

        static Desk()
        {
            // Ready once the message loop runs; the thread must not touch this class's fields before then.
            ManualResetEvent ready = new ManualResetEvent(false);
            Control control = null;
            Thread thread = new Thread(() =>
            {
                control = new Control();
                // Reading Handle creates the window handle on this thread. Invoke throws on a
                // control that has no handle yet.
                IntPtr handle = control.Handle;
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    ready.Set();
                    AnswerBoxes();
                };
                answer.Start();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // The first use of Desk from any test waits here until the first tick. ui is assigned
            // only after that, from the captured local.
            ready.WaitOne();
            ui = control;
        }

        private static void AnswerBoxes()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // A box is recognised by its runtime type name, and its text is read from the
                // non-public msgbox_text field.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    lock (Boxes) Boxes.Add((string)form.GetType().GetField("msgbox_text", All).GetValue(form));
                    // Setting DialogResult closes the modal box, so the blocked Show call on the
                    // UI thread returns Answer.
                    form.DialogResult = Answer;
                }
            }
        }

        /// <summary>
        /// Invoke blocks the test thread until the delegate has finished on the UI thread and
        /// rethrows any exception it raised.
        /// </summary>
        public static T Run<T>(Func<T> action) { return (T)ui.Invoke(action); }
        public static void Run(Action action) { ui.Invoke(action); }

        // Opens the main window as Main does; fresh clears the saved files but the nonces.
        public static MainForm Open(bool fresh = true, string argument = null)
        {
            if (fresh && Directory.Exists(Folder))
            {
                // Any file whose path contains "nonce" survives, so the stored nonce keeps rising
                // across tests. The exchange's Tapi refuses a nonce that is not above the last one
                // it saw for the key.
                foreach (string file in Directory.GetFiles(Folder).Where(f => !f.Contains("nonce")))
                {
                    File.Delete(file);
                }
            }
            // Cleared before the window opens, so Shown reports only the boxes raised since this
            // Open.
            lock (Boxes) Boxes.Clear();
            return Run(() =>
            {
                MainForm form = new MainForm();
                // Replaces commandLineArgs with a program name followed by the argument, as a
                // launch with one argument would give.
                if (argument != null) Set(form, "commandLineArgs", new[] { "A.exe", argument });
                OrderBookForm.globalObj = form;
                form.Show();
                // Switched off right after Show, so the market refreshes only through Tick.
                Get<System.Windows.Forms.Timer>(form, "timerMarket").Enabled = false;
                return form;
            });
        }

        public static void Close(Form form) { Run(() => form.Close()); }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Picks the first method with that name and parameter count, so overloads of equal
            // count are not told apart. Exceptions from the method arrive wrapped in
            // TargetInvocationException.
            return Run(() => target.GetType().GetMethods(All).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args));
        }

        // Raises a control's event through its protected On... method, so the designer's wiring runs.
        public static void Raise(object control, string on, EventArgs args = null)
        {
            // On... methods take one argument and the lookup matches by count, so a null argument
            // becomes EventArgs.Empty.
            Call(control, on, args ?? EventArgs.Empty);
        }

        /// <summary>
        /// Fields whose names start with "markdown" are raised as link labels through OnLinkClicked
        /// with link-less event args. All other fields get OnClick.
        /// </summary>
        public static void Click(MainForm form, string name) { Raise(Get<object>(form, name), name.StartsWith("markdown") ? "OnLinkClicked" : "OnClick", name.StartsWith("markdown") ? new LinkLabelLinkClickedEventArgs(null) : null); }
        // Raises a timer's tick; the test drives time, so the timer stays off afterwards.
        public static void Tick(object owner, string timer)
        {
            Raise(Get<object>(owner, timer), "OnTick");
            // Enabled is set to false after the raise, whatever the handler did to it.
            Run(() => Get<System.Windows.Forms.Timer>(owner, timer).Enabled = false);
        }
        /// <summary>
        /// DataGridViewCellEventArgs takes the column first and then the row, while this helper
        /// takes the row first.
        /// </summary>
        public static void CellClick(MainForm form, string grid, int row, int column) { Raise(Get<object>(form, grid), "OnCellClick", new DataGridViewCellEventArgs(column, row)); }

        public static DataGridView Grid(MainForm form, string name) { return Get<DataGridView>(form, name); }
        public static string Cell(MainForm form, string grid, int row, int column) { return Run(() => Convert.ToString(Grid(form, grid).Rows[row].Cells[column].Value)); }
        public static System.Drawing.Color Color(MainForm form, string grid, int row, int column) { return Run(() => Grid(form, grid).Rows[row].Cells[column].Style.BackColor); }
        public static void SetText(MainForm form, string name, string text) { Run(() => Get<Control>(form, name).Text = text); }
        public static string Text(MainForm form, string name) { return Run(() => Get<Control>(form, name).Text); }

        public static void Choose(MainForm form, string list, string pair)
        {
            Run(() => { ComboBox box = Get<ComboBox>(form, list); box.SelectedIndex = box.Items.IndexOf(pair); });
        }

        // Types the keys into the api grid and clicks "bot start"; trading ticks are then driven by the test.
        public static void StartBot(MainForm form, string key = Key, string secret = Secret)
        {
            // The key goes into row 0 and the secret into row 1 of column 2. The click then lands
            // on row 2, column 2.
            Run(() => { Grid(form, "gridKeys").Rows[0].Cells[2].Value = key; Grid(form, "gridKeys").Rows[1].Cells[2].Value = secret; });
            CellClick(form, "gridKeys", 2, 2);
            Run(() => Get<System.Windows.Forms.Timer>(form, "timerTrade").Enabled = false);
        }

        public static Newtonsoft.Json.Linq.JObject Trade(MainForm form, string call)
        {
            // CallTradeApi gets the method and any extra parameters as one string, for example
            // "ActiveOrders&pair=ltc_btc". The reply is parsed as a JObject.
            return Newtonsoft.Json.Linq.JObject.Parse(Run(() => form.CallTradeApi(call)));
        }

        public static List<string> Items(MainForm form, string list) { return Run(() => Get<ComboBox>(form, list).Items.Cast<object>().Select(o => o.ToString()).ToList()); }

        // The account's open orders of a pair on the exchange.
        public static List<Newtonsoft.Json.Linq.JToken> Orders(MainForm form, string pair)
        {
            Newtonsoft.Json.Linq.JToken orders = Trade(form, "ActiveOrders&pair=" + pair)["return"];
            // With no open orders the exchange answers only success, with no "return", which gives
            // an empty list.
            return orders == null ? new List<Newtonsoft.Json.Linq.JToken>() : ((Newtonsoft.Json.Linq.JObject)orders).Properties().Select(p => p.Value).ToList();
        }

        public static void CancelAll(MainForm form, string pair)
        {
            Newtonsoft.Json.Linq.JToken orders = Trade(form, "ActiveOrders&pair=" + pair)["return"];
            // The same empty case applies here. Each property name is an order id, and the
            // properties are copied to an array before any cancel.
            foreach (Newtonsoft.Json.Linq.JProperty order in orders == null ? new Newtonsoft.Json.Linq.JProperty[0] : ((Newtonsoft.Json.Linq.JObject)orders).Properties().ToArray())
            {
                Trade(form, "CancelOrder&order_id=" + order.Name);
            }
        }

        public static double Free(MainForm form, string coin) { return (double)Trade(form, "getInfo")["return"]["funds"][coin]; }

        // A window with the pair chosen, a market refresh done and, with keys, the bot started.
        public static MainForm Ready(string pair = "ltc_btc", bool bot = true)
        {
            MainForm form = Open();
            // The combo box is chosen by the pair's suffix: _btc or _usd, and any other suffix
            // goes to the rur list.
            Choose(form, pair.EndsWith("_btc") ? "cmbBtcPairs" : pair.EndsWith("_usd") ? "cmbUsdPairs" : "cmbRurPairs", pair);
            Tick(form, "timerMarket");
            Tick(form, "timerMarket");
            if (bot)
            {
                StartBot(form);
                // The exchange keeps its orders in memory between tests, so open orders from
                // earlier tests are cancelled for this pair.
                CancelAll(form, pair);
            }
            return form;
        }

        /// <summary>
        /// Returns a copy taken under the lock, so callers can enumerate it while the UI thread
        /// keeps adding.
        /// </summary>
        public static List<string> Shown() { lock (Boxes) return Boxes.ToList(); }
    }
}
