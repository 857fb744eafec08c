/*
 * Keeps the trading window's account views in step with the exchange and with a local order table,
 * and stores the API key pair in an encrypted file. readData takes a funds reply, refills the
 * balance, summary and deposit grids, and appends a log entry only when the balances have changed.
 * loadActiveOrders fetches open orders, rewrites the ord rows for currentPair, then calls setord
 * to rebuild both order grids from that table. runScript exposes SystemConsole to a JavaScript
 * context as console and seeds the context with balances, order counts and rates before running
 * the user's script. saveApi and loadApi share the XOR key that machineKey derives from hardware
 * IDs and startupPath.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SqlServerCe;
using Newtonsoft.Json.Linq;
using Noesis.Javascript;
using System.Management;
using System.Speech.Synthesis;
namespace A
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Object handed to user scripts as console. Its methods act on OrderBookForm.globalObj, so
        /// scripts can highlight grid cells, write to the console text box, speak text and beep.
        /// </summary>
        public class SystemConsole
        {
            /// <summary>
            /// Highlights one cell in row 1 of gridRates. Every call first clears that row's
            /// colours. "-1" only clears, text below -1 or non-numeric text does nothing, and an
            /// index at or past the column count clears without highlighting. For example, "2"
            /// clears the row and colours cell 2 light green.
            /// </summary>
            public void d_bs_buy(string iString)
            {
                int numForCheck = -2;
                bool iResult = (int.TryParse(iString, out numForCheck));

                if (!iResult || numForCheck < -1)
                {
                    return;
                }

                int min = OrderBookForm.globalObj.gridRates.ColumnCount;

                for (int ik = 0; ik < min; ik++)
                {
                    OrderBookForm.globalObj.gridRates.Rows[1].Cells[ik].Style.BackColor = Color.Empty;
                }

                if (numForCheck == -1)
                {
                    return;
                }

                if (numForCheck < min)
                {
                    OrderBookForm.globalObj.gridRates.Rows[1].Cells[numForCheck].Style.BackColor = Color.LightGreen;
                }
            }

            /// <summary>
            /// Same rules as d_bs_buy, but it works on row 0 of gridRates and colours the chosen
            /// cell light pink.
            /// </summary>
            public void d_bs_sell(string iString)
            {
                int numForCheck = -2;
                bool iResult = (int.TryParse(iString, out numForCheck));

                if (!iResult || numForCheck < -1)
                {
                    return;
                }

                int min = OrderBookForm.globalObj.gridRates.ColumnCount;

                for (int ik = 0; ik < min; ik++)
                {
                    OrderBookForm.globalObj.gridRates.Rows[0].Cells[ik].Style.BackColor = Color.Empty;
                }

                if (numForCheck == -1)
                {
                    return;
                }

                if (numForCheck < min)
                {
                    OrderBookForm.globalObj.gridRates.Rows[0].Cells[numForCheck].Style.BackColor = Color.LightPink;
                }
            }

            /// <summary>
            /// Same rules as d_bs_buy, applied to row 0 of gridDeposit, colouring the chosen cell
            /// yellow.
            /// </summary>
            public void d_dep(string iString)
            {
                int numForCheck = -2;
                bool iResult = (int.TryParse(iString, out numForCheck));

                if (!iResult || numForCheck < -1)
                {
                    return;
                }

                int min = OrderBookForm.globalObj.gridDeposit.ColumnCount;

                for (int ik = 0; ik < min; ik++)
                {
                    OrderBookForm.globalObj.gridDeposit.Rows[0].Cells[ik].Style.BackColor = Color.Empty;
                }

                if (numForCheck == -1)
                {
                    return;
                }

                if (numForCheck < min)
                {
                    OrderBookForm.globalObj.gridDeposit.Rows[0].Cells[numForCheck].Style.BackColor = Color.Yellow;
                }
            }
            /// <summary>
            /// Builds a new synthesizer on each call and speaks the text asynchronously on the
            /// default audio device, so the script goes on at once.
            /// </summary>
            public void speak(string iString)
            {
                SpeechSynthesizer speak = new SpeechSynthesizer();
                speak.Rate = 1;
                speak.Volume = 100;
                speak.SetOutputToDefaultAudioDevice();
                speak.SpeakAsync(iString);
            }

            /// <summary>
            /// Appends the text plus CRLF to the console box, so each call shows as its own line.
            /// </summary>
            public void log(string iString)
            {
                OrderBookForm.globalObj.txtConsole.Text = OrderBookForm.globalObj.txtConsole.Text + iString + "\r\n";
            }

            public void clear()
            {
                OrderBookForm.globalObj.txtConsole.Text = "";
            }

            /// <summary>
            /// Runs the 3000 Hz, 200 ms beep on a thread-pool thread because Console.Beep blocks
            /// until the tone ends.
            /// </summary>
            public void sound()
            {

              ThreadPool.QueueUserWorkItem(new WaitCallback((object param0) => {

                                    Console.Beep(3000, 200);

                     }));

            }
            /// <summary>
            /// Like sound, but the frequency in Hz and the length in ms can be set, with defaults
            /// of 4000 Hz and 100 ms.
            /// </summary>
            public void n_sound(int  fr = 4000,int duration = 100)
            {


                ThreadPool.QueueUserWorkItem(new WaitCallback( (object param0) =>
                {

                    Console.Beep(fr, duration);


                }                 )  );



            }
        }




        /// <summary>
        /// Win32 GetKeyState, where a set high bit means the key is held down and the low bit shows
        /// toggle state.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern short GetKeyState(Keys keyCode);

        /// <summary>
        /// Skips replies that are empty, shorter than 6 characters or without "return" before any
        /// parsing. If parsing return.funds fails, it returns before any grid has been touched.
        /// </summary>
        private void readData(string answerText)
        {
            if (answerText == "") { return; }
            if (answerText.IndexOf("return") == -1)
                return;
            if (answerText.Length < 6) { return; }

            JObject answer = JObject.Parse("{}");
            JObject result = JObject.Parse("{}");

            try
            {
                answer = JObject.Parse(answerText);
                result = JObject.Parse(answer["return"]["funds"].ToString());
                // The trailing "666" is a marker that savelog turns into a line break between the
                // free and incl_order sections.
                currentBalances = "free_balans=" + result.ToString() + "666";
            }
            catch
            {
                return;
            }

            // Blanks every balance row, so rows left over from a longer earlier reply show empty
            // names and zero amounts.
            setempty();


            int ms = 0;
            // ms counts only entries with a non-null key, and rows are added one at a time
            // whenever ms reaches the row count. The grid therefore grows to fit the free-funds
            // list.
            foreach (KeyValuePair<string, JToken> item in result)
            {

                if (ms == gridBalances.Rows.Count)
                {
                    gridBalances.Rows.Add(1);

                }

                if (item.Key != null)
                {

                    // Indexing through Rows[ms].Cells[0].RowIndex reaches the same row as
                    // Rows[ms]. Columns 2 and 3 hold the coin name and its free amount.
                    gridBalances.Rows[gridBalances.Rows[ms].Cells[0].RowIndex].Cells[2].Value = item.Key;
                    gridBalances.Rows[gridBalances.Rows[ms].Cells[0].RowIndex].Cells[3].Value = Convert.ToDecimal(item.Value);



                    // The quote coin's free amount drives the deposit grid. The amount in
                    // txtSafeSecond is held back, and text that isn't a number counts as zero.
                    if (quoteCoin == item.Key)
                    {
                        double taker = 0;
                        try
                        {
                            taker = Convert.ToDouble(txtSafeSecond.Text);
                        }
                        catch { };


                        gridSummary.Rows[gridSummary.Rows[0].Cells[0].RowIndex].Cells[1].Value =item.Value.ToString(Newtonsoft.Json.Formatting.None);
                        double spendable = (Convert.ToDouble(item.Value.ToString()) - taker);
                        // Clamping at zero keeps the deposit sizes from going negative when the
                        // reserve is larger than the balance.
                        if (spendable < 0) { spendable = 0; };

                        // Column 8 holds the full spendable amount, and columns 7 down to 1 hold
                        // 50%, 25%, 16%, 8%, 4%, 2% and 1% of it, floored to 8 decimals. With a
                        // spendable amount of 2.0, column 7 shows 1.00000000 and column 1 shows
                        // 0.02000000.
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[8].Value = spendable;
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[7].Value = FloorTo8(spendable * 0.5000).ToString("0.00000000");
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[6].Value = FloorTo8(spendable * 0.2500).ToString("0.00000000");
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[5].Value = FloorTo8(spendable * 0.1600).ToString("0.00000000");
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[4].Value = FloorTo8(spendable * 0.0800).ToString("0.00000000");
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[3].Value = FloorTo8(spendable * 0.0400).ToString("0.00000000");
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[2].Value = FloorTo8(spendable * 0.0200).ToString("0.00000000");
                        gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[1].Value = FloorTo8(spendable * 0.0100).ToString("0.00000000");


                        // For btc, column 0 shows the header text as it is. For any other quote
                        // coin, the header is read as a number and multiplied by lastRate, so a
                        // header of 0.001 and a lastRate of 5000 give 5.00000000.
                        if (quoteCoin == "btc")
                        {
                            gridDeposit.Rows[0].Cells[0].Value = gridDeposit.Columns[0].HeaderText;
                        }
                         else
                        {
                            gridDeposit.Rows[gridDeposit.Rows[0].Cells[0].RowIndex].Cells[0].Value = RoundTo8(Convert.ToDouble(gridDeposit.Columns[0].HeaderText) * lastRate).ToString("0.00000000"); ;
                        }

                    }

                    ms++;
                }
            }


            // The second section, funds_incl_orders, fills columns 0 and 1 of the same rows.
            // Unlike the first section, it is parsed outside the try block.
            result = JObject.Parse(answer["return"]["funds_incl_orders"].ToString());

            currentBalances = currentBalances + "incl_order=" + result.ToString();
            ms = 0;

            // The log is written only when the free and incl_order text differs from the last
            // logged text, so repeated polls with the same balances add nothing.
            if (loggedBalances != currentBalances)
           {
               savelog(currentBalances);

            }
                loggedBalances = currentBalances;
                ms = 0;
                foreach (KeyValuePair<string, JToken> item in result)
                {

                    gridBalances.Rows[gridBalances.Rows[ms].Cells[0].RowIndex].Cells[0].Value = item.Key;
                    gridBalances.Rows[gridBalances.Rows[ms].Cells[0].RowIndex].Cells[1].Value = Convert.ToDecimal(item.Value);
                    ms++;

                    // Summary column 0 gets the base coin total. Column 1, which the free-funds
                    // loop set earlier, is overwritten here with the quote coin's total including
                    // orders.
                    if (this.baseCoin == item.Key)
                    {
                        gridSummary.Rows[gridSummary.Rows[0].Cells[0].RowIndex].Cells[0].Value = Convert.ToDecimal(item.Value);
                    }
                    if (quoteCoin == item.Key)
                    {
                        gridSummary.Rows[gridSummary.Rows[0].Cells[0].RowIndex].Cells[1].Value = Convert.ToDecimal(item.Value);

                    }

                }




        }

        /// <summary>
        /// Drops CRLFs, spaces and double quotes, turns each "666" marker into a line break and
        /// adds a timestamp line. It then appends to a file named by day and month plus filePrefix,
        /// so one file collects a day's entries. Any I/O error is swallowed.
        /// </summary>
        private void savelog(string iStr)
        {
            try
            {

                iStr = iStr.Replace("\r\n", "");
                iStr = iStr.Replace(" ", "");
                iStr = iStr.Replace("\"", "");
                iStr = iStr.Replace("666", "\r\n");


                iStr = DateTime.Now.ToString("dd:MM:yyyy HH:mm:ss") + "\r\n" + iStr;

                StreamWriter writer = File.AppendText(dataFolder + @"\" + DateTime.Now.ToString("dd_MM") + filePrefix + "_free_log.txt");
                writer.WriteLine(iStr + "\r\n\r\n");
                writer.Close();

            }
            catch
            { }
        }

        /// <summary>
        /// Resets every existing row to empty names and "0" amounts instead of removing rows, so
        /// the row count never shrinks.
        /// </summary>
        private void setempty()
        {
            int i = 0;
            while( i < gridBalances.Rows.Count)
            {
                gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[0].Value = "";
                gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[1].Value = "0";
                gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[2].Value = "";
                gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[3].Value = "0";
                i++;

            }

        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 text as 32 lowercase hex characters, two per byte because
        /// of "x2".
        /// </summary>
        private static string md5Hex(string text)
        {
            MD5 md5 = MD5.Create();
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads a three-line file laid out by saveApi: the encrypted key, the encrypted secret and
        /// the MD5 of key plus secret. Any exception, such as a missing file or too few lines, is
        /// swallowed.
        /// </summary>
        private void loadApi()
        {
            string path = dataFolder + @"\" + filePrefix + "api.txt";
            try
            {

                string[] readText = File.ReadAllLines(path);


                string cc = readText[2];
                tradeKey = decryptHex(readText[0]);
                tradeSecret = decryptHex(readText[1]);

                                     // A checksum mismatch means the lines didn't decrypt to the
                                     // saved pair, for example after machineKey changes with new
                                     // hardware or a new startupPath. The file is then deleted and
                                     // the grid is left alone.
                                     if (cc != md5Hex(tradeKey + tradeSecret))
                                     {

                                         File.Delete(path);
                                         return;
                                     }


                // The grid shows only masks for the key and secret, plus the first 6 characters of
                // the key. A key shorter than 6 characters throws here and lands in the catch.
                gridKeys.Rows[gridKeys.Rows[0].Cells[0].RowIndex].Cells[2].Value = "***";

                gridKeys.Rows[gridKeys.Rows[1].Cells[0].RowIndex].Cells[2].Value = "***";
                gridKeys.Rows[gridKeys.Rows[3].Cells[0].RowIndex].Cells[2].Value = tradeKey.Substring(0, 6);

                gridKeys.Invalidate(true);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Writes the lines in the order loadApi reads them. It returns an empty string on success,
        /// or shows the error and returns its text on failure.
        /// </summary>
        string saveApi()
        {
            string path = dataFolder + @"\" + filePrefix + "api.txt";
            try
            {


                string[] objArray = new string[] { encryptHex(tradeKey), encryptHex(tradeSecret), md5Hex(tradeKey + tradeSecret) };
                File.WriteAllLines(path, objArray);
            }
            catch
            {
                MessageBox.Show("error save api (не удалось сохранить апи ключи)");
                return "error save api (не удалось сохранить апи ключи)";
            }
            return "";
        }




        /// <summary>
        /// Gives the gap between two values as a percentage of the smaller one, floored to one
        /// decimal. The result is negative when second is larger. With first=200 and second=250,
        /// 250/200 gives 25% and the result is -25. Equal values, or a zero in either argument,
        /// give 0.
        /// </summary>
        public double PercentDiff(double first = 0, double second = 0)
        {
            if (first == 0 || second == 0) { return 0; }
            double difference = 0;
            if (second > first)
            {
                difference = ((second / first) - 1) * 100;
                difference = (Math.Floor((difference * 10))) / 10;
                difference = (difference * -1);

            }
            if (second < first)
            {
                difference = ((first / second) - 1) * 100;
                difference = (Math.Floor((difference * 10))) / 10;
            }
            return difference;
        }

        /// <summary>
        /// Builds a machine-bound key from WMI. When a query returns several objects, the later
        /// object's value replaces the earlier one under the same dictionary key, so each ID name
        /// holds one value.
        /// </summary>
        private byte[] machineKey()
        {

            var ids = new Dictionary<string, string>();
            string deviceId;


            var processors = new ManagementObjectSearcher("root\\CIMV2",       "SELECT * FROM Win32_Processor");

            foreach (ManagementObject queryObj in processors.Get())
            {

                ids["ProcessorId"] = queryObj["ProcessorId"].ToString();

            }




            var cards = new ManagementObjectSearcher("root\\CIMV2",       "SELECT * FROM CIM_Card");

            foreach (ManagementObject queryObj in cards.Get())
            {

                ids["CardID"] = Convert.ToString(queryObj["SerialNumber"]);


            }



            var systems = new ManagementObjectSearcher("root\\CIMV2",       "SELECT * FROM CIM_OperatingSystem");

            foreach (ManagementObject queryObj in systems.Get())
            {

                ids["OSSerialNumber"] = queryObj["SerialNumber"].ToString();

            }




            deviceId = "";
            string folder = "";
            // The dictionary's values are joined in its enumeration order into a single device
            // string.
            foreach (var entry in ids)
            {
                deviceId = deviceId + entry.Value;
            }

            folder = startupPath;

            // Both byte arrays have the same length, so the longer-length check picks the same
            // size either way. XOR of "folder+id" with "id+folder" mixes the path into the ID. For
            // folder "ab" and id "cd", the key bytes are a^c, b^d, c^a, d^b.
            byte[] folderFirst = Encoding.ASCII.GetBytes(folder + deviceId);
            byte[] idFirst = Encoding.ASCII.GetBytes(deviceId + folder);

            int keyLength = folderFirst.Length;

            if (folderFirst.Length < idFirst.Length)
            {
                keyLength = idFirst.Length;
            }

            byte[] key = new byte[keyLength];
            for (int k = 0; k < keyLength; ++k)
            {
                key[k] = (byte)(folderFirst[k] ^ idFirst[k]);
            }

            return key;
        }
        /// <summary>
        /// XORs each ASCII byte of the text with the key byte at the same index. BitConverter then
        /// gives uppercase hex pairs joined by hyphens, such as "4A-1F", which is the format
        /// decryptHex splits on.
        /// </summary>
        private String encryptHex(String plainText)
        {



            byte[] plain = Encoding.ASCII.GetBytes(plainText);

            byte[] key = machineKey();


            for (int i = 0; i < plain.Length; i++)
                plain[i] = (byte)(plain[i] ^ key[i]);

            return BitConverter.ToString(plain);
        }


        /// <summary>
        /// Reverses encryptHex: it parses each hyphen-separated pair as base-16 and applies the
        /// same XOR, which undoes itself, before ASCII decoding. Text that isn't valid hex throws
        /// from Convert.ToByte.
        /// </summary>
        private String decryptHex(String hexString)
        {
            String[] hexValuesSplit = hexString.Split('-');

            byte[] bytes = new byte[hexValuesSplit.Length];

            for (int i = 0; i < hexValuesSplit.Length; i++)
                bytes[i] = Convert.ToByte(hexValuesSplit[i], 16);


            byte[] key = machineKey();


            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = (byte)(bytes[i] ^ key[i]);


            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Returns 0 when the API reply is empty and leaves the grids and table as they were.
        /// Otherwise it returns 1 after rebuilding. The pause and the Invoke show it runs off the
        /// UI thread, with the API call itself marshalled onto that thread.
        /// </summary>
        private int loadActiveOrders()
        {
            Thread.Sleep(200);
            string response = "";
            Invoke(new Action(() => response = CallTradeApi("ActiveOrders&pair=" + currentPair)));

            if (response == "") { return 0; };
            JObject orders = (JObject)JObject.Parse(response)["return"];

            gridSellOrders.Rows.Clear();
            gridBuyOrders.Rows.Clear();
            gridMarket.Rows[gridMarket.Rows[11].Cells[0].RowIndex].Cells[2].Value = "0";
            gridMarket.Rows[gridMarket.Rows[12].Cells[0].RowIndex].Cells[2].Value = "0";

            sellOrderCount = 0;
            buyOrderCount = 0;


            // All ord rows for the pair are deleted before the reply is checked, so a reply with
            // no return object leaves the table and both grids empty and returns 1.
            this.sqlCommand.CommandText = "DELETE FROM ord WHERE pair = @pair;";
            sqlCommand.Parameters.Clear();
            sqlCommand.Parameters.AddWithValue("@pair", currentPair ?? "");
            sqlCommand.ExecuteNonQuery();
            sqlCommand.Parameters.Clear();

            if (orders == null) { return 1; };

            string query = "";
            // Each key of the return object is the order ID, stored as a long. Type, rate, amount
            // and creation time come from that order's fields, and the sell and buy counts rise
            // per matching type.
            foreach (KeyValuePair<string, JToken> item in orders)
            {
                query = "INSERT INTO [ord] (order_id,pair,type,price_rate,amount,create_date) \r\nVALUES (@order_id,@pair,@type,@price_rate,@amount,@create_date);";
                query = query.Replace("\r\n", " ");
                this.sqlCommand.CommandText = query;
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.AddWithValue("@order_id", Convert.ToInt64(item.Key));
                sqlCommand.Parameters.AddWithValue("@pair", currentPair ?? "");
                sqlCommand.Parameters.AddWithValue("@type", orders[item.Key]["type"].ToString());
                sqlCommand.Parameters.AddWithValue("@price_rate", (decimal)orders[item.Key]["rate"]);
                sqlCommand.Parameters.AddWithValue("@amount", (decimal)orders[item.Key]["amount"]);
                sqlCommand.Parameters.AddWithValue("@create_date", Convert.ToInt64(orders[item.Key]["timestamp_created"].ToString()));

                sqlCommand.ExecuteNonQuery();
                sqlCommand.Parameters.Clear();

                if (orders[item.Key]["type"].ToString() == "sell") { sellOrderCount++; };
                if (orders[item.Key]["type"].ToString() == "buy") { buyOrderCount++; };
            }



            // The grids are filled from the table rather than from the reply, so they come out
            // sorted by price.
            setord();

            gridMarket.Rows[gridMarket.Rows[11].Cells[0].RowIndex].Cells[2].Value = sellOrderCount;
            gridMarket.Rows[gridMarket.Rows[12].Cells[0].RowIndex].Cells[2].Value = buyOrderCount;

            return 1;
        }

        /// <summary>
        /// Rebuilds the sell grid and then the buy grid from the ord rows of currentPair, taking at
        /// most 1000 of each sorted by price from highest to lowest. Each row holds price, amount,
        /// price times amount, local creation time, order ID and the raw Unix timestamp.
        /// </summary>
        private void setord()
        {
            gridSellOrders.Rows.Clear();
            gridBuyOrders.Rows.Clear();

            this.sqlCommand.CommandText = "SELECT TOP 1000 * FROM [ord] WHERE [type]='sell' AND [pair]=@pair ORDER BY [price_rate] DESC;";
            sqlCommand.Parameters.Clear();
            sqlCommand.Parameters.AddWithValue("@pair", currentPair ?? "");


            sqlReader = sqlCommand.ExecuteReader();

            foreach (DbDataRecord record in sqlReader)
            {

                // create_date is Unix seconds, so it is added to the 1970-01-01 epoch and shown in
                // local time as day/month hours:minutes.
                int created = Convert.ToInt32(record["create_date"]);
                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);


                dtDateTime = dtDateTime.AddSeconds(created);
                string txtNotes = String.Format("{0:dd/MMM HH:mm}", dtDateTime.ToLocalTime());

                gridSellOrders.Rows.Add(Convert.ToDecimal(record["price_rate"]).ToString(),
                    Convert.ToDecimal(record["amount"]).ToString(),
                    (Convert.ToDouble(record["price_rate"]) * Convert.ToDouble(record["amount"])).ToString(),
                    txtNotes,
                    record["order_id"].ToString(),
                    created.ToString()
                    );
            }



            // The reader is closed before the command is given its next query text, since the
            // command can't run again while its reader is open.
            sqlReader.Close();


            this.sqlCommand.CommandText = "SELECT TOP 1000 * FROM [ord] WHERE [type]='buy' AND [pair]=@pair ORDER BY [price_rate] DESC;";
            sqlCommand.Parameters.Clear();
            sqlCommand.Parameters.AddWithValue("@pair", currentPair ?? "");


            sqlReader = sqlCommand.ExecuteReader();


            foreach (DbDataRecord record in sqlReader)
            {

                int created = Convert.ToInt32(record["create_date"]);
                System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);


                dtDateTime = dtDateTime.AddSeconds(created);
                string txtNotes = String.Format("{0:dd/MMM HH:mm}", dtDateTime.ToLocalTime());

                gridBuyOrders.Rows.Add(Convert.ToDecimal(record["price_rate"]).ToString(),
                    Convert.ToDecimal(record["amount"]).ToString(),
                    (Convert.ToDouble(record["price_rate"]) *
                     Convert.ToDouble(record["amount"])).ToString(),
                    txtNotes,
                    record["order_id"].ToString(),
                    created.ToString());
            }



            sqlReader.Close();
            sqlCommand.Parameters.Clear();
        }



        /// <summary>
        /// Runs the user's script in a fresh JavaScript context on each call, so no variables carry
        /// over from an earlier run. A prelude sets count, t_r, here and b_e, and the script in
        /// txtScript then runs in the same context and can read them.
        /// </summary>
        private void runScript()
        {

            using (Noesis.Javascript.JavascriptContext context = new Noesis.Javascript.JavascriptContext())
            {
                context.SetParameter("console", new SystemConsole());

                StringBuilder script = new StringBuilder("var b_e = new Object(); var count = new Object(); var t_r = new Object(); var here = new Object(); ");

                try
                {
                    script.Append(String.Format("count.ord_buy ={0}; count.ord_sell ={1};\r\n ", buyOrderCount, sellOrderCount));

                    script.Append(String.Format("move ={0}; t_r.move ={0}; \r\n ", priceMove));
                    script.Append(String.Format("t_r.last ={0}; \r\n ", lastRate));


                    // Single quotes are used here and are swapped for double quotes before the
                    // prelude runs.
                    script.Append(string.Format("here.pair ='{0}'; here.pair_slave='{1}'; here.pair_master ='{2}'; \r\n ", currentPair,baseCoin,quoteCoin));



                        // Adds one b_e property per balance row, named by the lowercased coin in
                        // column 2 and valued by the free amount in column 3. Names that are empty
                        // or start with a digit are skipped because they can't be plain JavaScript
                        // property names after a dot.
                        for (int i = 0; i < gridBalances.Rows.Count; i++)
                        {
                            if (gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[2].Value != null)
                            {

                                if (gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[3].Value != null)
                                {

                                    var d = gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[2].Value.ToString();

                                    if (d != "" && !char.IsDigit(d[0]))
                                    {
                                        if (gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[2].Value.ToString()!="")
                                        {
                                            script.Append(string.Format("b_e.{0}={1};\r\n ",
                                                                     gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[2].Value.ToString().ToLowerInvariant(),
                                                                     gridBalances.Rows[gridBalances.Rows[i].Cells[0].RowIndex].Cells[3].Value.ToString()));
                                        }
                                    }
                                }
                            }

                        }



                        // The prelude runs first so its objects exist when the user's script runs.
                        // A successful run clears the error box, and any exception from either run
                        // shows its message there.
                        context.Run(script.ToString().Replace("'", "\""));


                        context.Run(this.txtScript.Text);
                        this.txtScriptError.Text = "";

                }


                catch (Exception ex)
               { this.txtScriptError.Text = ex.Message; }
            }


        }
    }
}
