/*
 * Runs an exchange trading bot from a Windows form: one timer refreshes market data, and another
 * polls the account with getInfo, runs the user script, reloads active orders and then places at
 * most one kind of order per tick. The user's choices are stored as cell colours: pink in row 0 of
 * gridRates is the sell rate, green in row 1 is the buy rate, and yellow in row 0 of gridDeposit
 * is the amount to spend. The trading methods read those colours back, so the click handlers that
 * set them and the trade logic share state through cell styles. Orders are mirrored in a local SQL
 * CE table [ord], and each cancel deletes the local row before calling CancelOrder, then calls
 * readData and setord.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Newtonsoft.Json.Linq;

namespace A
{

    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Prefixes the saved pair setting key and the notepad file names, so the pair is stored
        /// under "bot_1_pair" and the script under "bot_1_bloknot1.txt".
        /// </summary>
        private string filePrefix = "bot_1_";
        private string[] commandLineArgs = Environment.GetCommandLineArgs();
        private string startupPath = Application.StartupPath;
        private string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        /// <summary>
        /// Holds the same ApplicationData folder path as appDataPath.
        /// </summary>
        private string userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public string dataFolder = "";
        /// <summary>
        /// Whole seconds since the Unix epoch in UTC; both timer ticks refresh it before doing any
        /// work.
        /// </summary>
        private int nowSeconds = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        private string message = "";
        /// <summary>
        /// One connection and one command are shared by every database call, so each use clears
        /// sqlCommand.Parameters before adding its own parameters.
        /// </summary>
        private SqlCeConnection connection;
        private SqlCeCommand sqlCommand;
        private SqlCeDataReader sqlReader;
        /// <summary>
        /// The key and secret are treated as present only when each is exactly 32 characters; a
        /// failed check resets both to empty.
        /// </summary>
        private string tradeKey = "";
        private string tradeSecret = "";
        private string apiExtra = "";

        public string currentPair = "";
        private string baseCoin = "";
        public string quoteCoin = "";

        /// <summary>
        /// Price of the base coin in the quote coin; it sets the minimum sell amount and the value
        /// shown in the summary grid.
        /// </summary>
        public double lastRate;
        private string lastPricePair = "";
        /// <summary>
        /// When this is at least one and a sell limit is set, the trade tick places no new sell
        /// order.
        /// </summary>
        public int sellOrderCount;
        public int buyOrderCount;
        private int counter1;
        private double value1;
        private double value2;
        private double value3;
        private double value4;
        private double priceMove;
        private double value6;
        private double value7;
        private double value8;
        private string text1 = "";
        private string text2 = "";
        private string loggedBalances = "";
        private string currentBalances = "";
        /// <summary>
        /// Set to 10 whenever a buy is prepared at a price above cooldownBuyRate, which keeps the
        /// highest buy price seen so far.
        /// </summary>
        private int buyCooldown;
        private double cooldownBuyRate;
        public string exchangeDomain = "yobit.net";
        private Random random = new Random();

        private System.ComponentModel.IContainer components;
        private Button button1;
        private DataGridView gridMarket;
        private System.Windows.Forms.Timer timerMarket;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridView gridDeposit;
        private Label label1;
        private Label label2;
        private DataGridView gridRates;
        private DataGridView gridKeys;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridView gridBalances;
        private System.Windows.Forms.Timer timerTrade;
        private DataGridView gridSellOrders;
        private DataGridView gridBuyOrders;
        private Label label3;
        private Label label4;
        private TextBox txtScript;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private Button button2;
        private Button button3;
        private TextBox txtBuyRate;
        private Button button4;
        private Button button5;
        private TextBox txtAveragePrice;
        private Button button6;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private TrackBar trackBarPercent;
        private Label lblPercent;
        private System.Windows.Forms.Timer timer1;
        private ToolTip toolTip1;
        private Button button7;
        private TextBox textBox2;
        private ComboBox cmbMaxMove;
        private System.Windows.Forms.Timer timerCancelBuys;
        private Button button8;
        private TextBox txtStatusLine;
        private Label label6;
        private TextBox textBox3;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button12;
        private Button button13;
        private Button button14;
        private Label label7;
        private Label label8;
        private Panel panel1;
        private Label label9;
        private Label lblSafeFirst;
        private Label label10;
        private TextBox txtSafeFirst;
        private Label lblSafeSecond;
        private Label label11;
        private TextBox txtSafeSecond;
        private Panel panel2;
        private Label label12;
        private Label lblPrice;
        private TextBox txtMaxPrice;
        private Label label13;
        private TextBox txtNotes;
        private Label label14;
        public DataGridView gridCompare;
        private Panel panel3;
        private ComboBox cmbOtherPairs;
        private ComboBox cmbRurPairs;
        private Label label15;
        private ComboBox cmbBtcPairs;
        private ComboBox cmbUsdPairs;
        private TextBox txtSellLimitAmount;
        private Label label16;
        private Label label17;
        private Label lblSellLimit;
        private Label label18;
        private Panel panel4;
        private Label label19;
        private ComboBox cmbCancelBuysAfter;
        private ComboBox cmbCancelSellsAfter;
        private Label label20;
        private Label label21;
        private Panel panel5;
        private Label label22;
        private System.Windows.Forms.Timer timerCancelSells;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private DataGridView gridDepositAddresses;
        private ComboBox cmbRateHeader;
        private Panel panel6;
        private ComboBox comboBox6;
        private Button button19;
        public DataGridView gridSummary;
        private DataGridViewTextBoxColumn column11;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private Button button20;
        private Button button21;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column16;
        private DataGridViewTextBoxColumn column17;
        private DataGridViewTextBoxColumn column18;
        private DataGridViewTextBoxColumn column19;
        private DataGridViewTextBoxColumn column20;
        private DataGridViewTextBoxColumn column21;
        private DataGridViewTextBoxColumn column22;
        private DataGridViewTextBoxColumn column23;
        private DataGridViewTextBoxColumn column24;
        private DataGridViewTextBoxColumn column25;
        private DataGridViewTextBoxColumn column26;
        private DataGridViewTextBoxColumn column27;
        private DataGridViewTextBoxColumn column28;
        private DataGridViewTextBoxColumn column29;
        private DataGridViewTextBoxColumn column30;
        private DataGridViewTextBoxColumn column31;
        private Label label23;
        private DataGridViewTextBoxColumn column32;
        private DataGridViewTextBoxColumn column33;
        private TextBox textBox5;
        private Label label24;
        private Button button22;
        private Button button23;
        private ComboBox comboBox7;
        private DataGridViewTextBoxColumn column34;
        private DataGridViewTextBoxColumn column35;
        private DataGridViewTextBoxColumn column36;
        private DataGridViewTextBoxColumn column37;
        private DataGridViewTextBoxColumn column38;
        private DataGridViewTextBoxColumn column39;
        private DataGridViewTextBoxColumn column40;
        private DataGridViewTextBoxColumn column41;
        private DataGridViewTextBoxColumn column42;
        private TextBox textBox6;
        private DataGridViewTextBoxColumn column43;
        private DataGridViewTextBoxColumn column44;
        private DataGridViewTextBoxColumn column45;
        private DataGridViewTextBoxColumn column46;
        private DataGridViewTextBoxColumn column47;
        private DataGridViewTextBoxColumn column48;
        private DataGridViewTextBoxColumn column49;
        private DataGridViewTextBoxColumn column50;
        private DataGridViewTextBoxColumn column51;
        private DataGridViewTextBoxColumn column52;
        private DataGridViewTextBoxColumn column53;
        private DataGridViewTextBoxColumn column54;
        private ProgressBar progressBar1;
        private Label label25;
        private TextBox txtVersion;
        private Label label26;
        private ComboBox comboBox8;
        private TextBox txtScriptError;
        private TextBox txtConsole;
        private ComboBox comboBox9;
        private Button button24;

        public MainForm()
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        private void CancelOrderButton_Click(object sender, EventArgs e)
        {
            // Cancels the order in the first row of the buy grid, whose cell 4 holds the order id;
            // an empty cell means there is nothing to cancel.
            if (gridBuyOrders.Rows[0].Cells[4].Value == null) return;
            long orderId = Convert.ToInt64(gridBuyOrders.Rows[0].Cells[4].Value);
            string parameters = string.Format("CancelOrder&order_id={0}", orderId);
            // The local row is deleted before the API call, so [ord] loses the order even if the
            // exchange call fails or returns an error.
            sqlCommand.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
            sqlCommand.Parameters.Clear();
            sqlCommand.Parameters.AddWithValue("@order_id", orderId);
            sqlCommand.ExecuteNonQuery();
            sqlCommand.Parameters.Clear();
            string response = CallTradeApi(parameters);
            readData(response);
            setord();
        }

        private void SelectPair(string newPair)
        {
            // An empty name is ignored; a name without an underscore makes parts[1] throw.
            if (newPair == "") return;
            MessageBox.Show("LTC donation  LExampleDonationAddress000000000000");
            gridMarket.Rows[0].Cells[2].Value = newPair;
            string[] separator = new string[1];
            separator[0] = "_";
            // Splits the pair on '_', so "ltc_btc" gives baseCoin "ltc" and quoteCoin "btc", and
            // the labels and summary headers are rebuilt from these two names.
            string[] parts = newPair.Split(separator, StringSplitOptions.None);
            currentPair = newPair;
            baseCoin = parts[0];
            quoteCoin = parts[1];
            lblPrice.Text = "price " + baseCoin;
            lblSafeSecond.Text = "safe " + quoteCoin;
            lblSafeFirst.Text = "safe " + baseCoin;
            lblSellLimit.Text = "limit " + baseCoin;
            gridSummary.Columns[0].HeaderText = baseCoin;
            gridSummary.Columns[1].HeaderText = quoteCoin;
            // Rows 4 and 5 of gridMarket may not exist yet, so a missing row is ignored and the
            // rest of the selection still applies.
            try
            {
                gridMarket.Rows[4].Cells[1].Value = "vol " + baseCoin;
                gridMarket.Rows[5].Cells[1].Value = "vol " + quoteCoin;
            }
            catch
            {

            }

            // Saves the chosen pair under the prefixed key so it can be restored later.
            this.Setting(filePrefix + "pair", 1, newPair);
        }

        private void PairList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the other pair lists keeps only one list selected; the handlers those lists
            // raise return early because their SelectedItem is then null.
            cmbOtherPairs.SelectedIndex = -1;
            cmbUsdPairs.SelectedIndex = -1;
            cmbRurPairs.SelectedIndex = -1;
            // Nothing is selected until row 0 of gridMarket has a value in cell 1.
            if (gridMarket.Rows[0].Cells[1].Value == null || cmbBtcPairs.SelectedItem == null) return;
            this.SelectPair(cmbBtcPairs.SelectedItem.ToString());
        }

        private void PairList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbOtherPairs.SelectedIndex = -1;
            cmbBtcPairs.SelectedIndex = -1;
            cmbRurPairs.SelectedIndex = -1;
            if (gridMarket.Rows[0].Cells[1].Value == null || cmbUsdPairs.SelectedItem == null) return;
            this.SelectPair(cmbUsdPairs.SelectedItem.ToString());
        }

        private void TimerRefresh_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while rates and market data are fetched, so a slow refresh
            // cannot overlap the next tick.
            timerMarket.Enabled = false;
            this.nowSeconds = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            this.FillRates();
            this.RefreshMarket();
            timerMarket.Enabled = true;
            // Holding both W and S during a tick shows the maximum price move box; it is never
            // hidden again here.
            if ((GetKeyState(Keys.W) & 256) == 256) if ((GetKeyState(Keys.S) & 256) == 256) cmbMaxMove.Visible = true;
        }

        private void RefreshOnCell1(object sender, DataGridViewCellEventArgs e)
        {
            this.FillRates();
        }

        private void RefreshOnCell2(object sender, DataGridViewCellEventArgs e)
        {
            this.FillRates();
        }

        private void PricesGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Hovering over a price cell copies its value into txtBuyRate; the header row (-1) and
            // column 0 are left out.
            int column = e.ColumnIndex; int row = e.RowIndex;
            if (column > 0)
            {
                if (row > -1)
                {
                    if (gridRates.Rows[row].Cells[column].Value != null)
                    {
                        txtBuyRate.Text = gridRates.Rows[row].Cells[column].Value.ToString();
                    }
                }
            }
            this.FillRates();
        }

        private void DepositGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clears the grid's own selection colour so that the yellow highlight stays
                // visible.
                gridDeposit.SelectedCells[0].Selected = false;
            }
            catch
            {

            }
            int column = e.ColumnIndex; int row = e.RowIndex;
            // Whitens the clicked row, then marks the clicked column in row 0 yellow;
            // PlaceBuyOrder reads that yellow cell as the amount to spend and cell 0 of row 0 as
            // the minimum.
            int columnCount = gridDeposit.ColumnCount; if (row < 0 || column < 0) return; for (int cell = 0; cell < columnCount; cell++) gridDeposit.Rows[row].Cells[cell].Style.BackColor = Color.White; gridDeposit.Rows[0].Cells[column].Style.BackColor = Color.Yellow;
        }

        private void PricesGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                gridRates.SelectedCells[0].Selected = false;
            }
            catch
            {

            }
            int column = e.ColumnIndex; int row = e.RowIndex;
            // Whitens the clicked row first, so each of rows 0 and 1 keeps at most one coloured
            // cell, and the trade code looks for that one cell.
            int columnCount = gridRates.ColumnCount; if (row < 0 || column < 0) return; for (int cell = 0; cell < columnCount; cell++) gridRates.Rows[row].Cells[cell].Style.BackColor = Color.White;
            // Pink in row 0 picks the sell rate used by TimerTrade_Tick; green in row 1 picks the
            // buy rate used by PlaceBuyOrder.
            if (row == 0) gridRates.Rows[row].Cells[column].Style.BackColor = Color.LightPink;
            if (row == 1) gridRates.Rows[row].Cells[column].Style.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// Selects a sell rate from code in the same way a click on row 0 does: every cell is
        /// whitened, then the given column is marked pink.
        /// </summary>
        private void HighlightSellPrice(int column)
        {
            int cell = 0;
            while (cell < gridRates.ColumnCount) { gridRates.Rows[0].Cells[cell].Style.BackColor = Color.White; cell++; }
            gridRates.Rows[0].Cells[column].Style.BackColor = Color.LightPink;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close error is swallowed so that it cannot stop the form from closing.
            try { if (connection != null) { connection.Close(); connection.Dispose(); connection = null; } } catch { }
            try { if (connection != null) { connection.Close(); connection.Dispose(); connection = null; } } catch { }

            try {
                // Saves the script and the notes to the data folder, for example
                // dataFolder\bot_1_bloknot2.txt for the notes; write errors are ignored.
                File.WriteAllText(string.Concat(dataFolder, "\\", filePrefix, "bloknot1.txt"), txtScript.Text);
                File.WriteAllText(string.Concat(dataFolder, "\\", filePrefix, "bloknot2.txt"), txtNotes.Text);
            } catch { }
            
        }

        private void ApiKeysGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Rows 0 and 1 hold the key and secret inputs; clicking row 2 switches trading on and
            // clicking row 3 switches it off.
            int row = e.RowIndex;
            if (row < 2) return;
            if (row == 2)
            {
                // When a valid key and secret are already held, trading resumes without a new
                // getInfo check, and the first six characters of the key are shown in row 3.
                if (tradeKey.Length == 0x20) if (tradeSecret.Length == 0x20) { gridKeys.Rows[3].Cells[2].Value = tradeKey.Substring(0, 6); this.loadActiveOrders(); timerTrade.Enabled = true; return; }
                if (gridKeys.Rows[0].Cells[2].Value == null || gridKeys.Rows[1].Cells[2].Value == null) { 
                    MessageBox.Show("Error api key, наберите апи ключи с привелегиями инфо и трейдинг, не включайте привелегию на вывод!");
                    return; 
                }
                tradeKey = gridKeys.Rows[0].Cells[2].Value.ToString();
                tradeSecret = gridKeys.Rows[1].Cells[2].Value.ToString();
                // Both values must be exactly 32 characters; on failure they are reset so that the
                // reuse check above cannot pass later.
                if (tradeKey.Length != 0x20 || tradeSecret.Length != 0x20) { MessageBox.Show("Error api key, неправильные ключи"); tradeKey = ""; tradeSecret = ""; return; }
                gridKeys.Rows[3].Cells[2].Value = tradeKey.Substring(0, 6);
                string json = this.CallTradeApi("getInfo");
                // An empty reply gets one retry; a second empty reply fails in JObject.Parse and
                // is shown to the user as an error.
                if (json == "") { this.Text = ""; json = this.CallTradeApi("getInfo"); }
                JObject info = null;
                try
                {
                    info = JObject.Parse(json);
                }
                catch { MessageBox.Show("error " + json); return; }

                // The key is rejected unless success, rights.info and rights.trade are all
                // nonzero, and a rejected key is cleared.
                if ((int)info["success"] == 0)
                { MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); tradeKey = ""; tradeSecret = ""; return; }

                if ((int)info["return"]["rights"]["info"] == 0)
                { MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); tradeKey = ""; tradeSecret = ""; return; }

                if ((int)info["return"]["rights"]["trade"] == 0)
                { MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); tradeKey = ""; tradeSecret = ""; return; }

                // Masks the inputs after a successful check, then processes the reply, loads
                // orders, saves the keys and starts the trade timer, in that order.
                gridKeys.Rows[0].Cells[2].Value = "***";
                gridKeys.Rows[1].Cells[2].Value = "***";
                this.readData(json);
                this.loadActiveOrders();
                this.saveApi();
                timerTrade.Enabled = true;
            }
            if (row == 3)
            {
                // Reloads the saved keys and stops trading, so no further orders are placed until
                // row 2 is clicked again.
                loadApi();
                timerTrade.Enabled = false;
            }
        }

        private void TimerTrade_Tick(object sender, EventArgs e)
        {
            // Stopped for the whole tick and restarted at the end; an empty getInfo reply restarts
            // it at once and skips trading for this tick.
            timerTrade.Enabled = false;
            this.nowSeconds = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            string response = this.CallTradeApi("getInfo"); if (response == "") { timerTrade.Enabled = true; return; }
            this.readData(response);
            int sold = 0;
            double safeAmount = 0;
            // The safe amount is the part of the base balance that is never sold, and it is 0 when
            // the box is not a number.
            double.TryParse(txtSafeFirst.Text, out safeAmount);

            // The user script runs before active orders are reloaded and before any order is
            // placed in this tick.
            this.runScript();
            // Orders are placed only when loadActiveOrders returns 1; the status line and summary
            // are refreshed either way.
            if (loadActiveOrders() == 1)
            {
                int column = 0;
                while (column < gridRates.ColumnCount)
                    {
                    // Looks for the pink sell rate in row 0, skipping a cell whose text is "sell".
                    if (gridRates.Rows[0].Cells[column].Style.BackColor == Color.LightPink)
                    {
                        if (gridRates.Rows[0].Cells[column].Value != null)
                        {
                            if (gridRates.Rows[0].Cells[column].Value.ToString() != "sell")
                            {
                                int row = 0;
                                // Finds the balance row whose coin matches baseCoin; rows for
                                // "rur" are passed over.
                                while (row < gridBalances.RowCount)
                                {
                                    if (gridBalances.Rows[row].Cells[2].Value != null)
                                    {
                                        if (gridBalances.Rows[row].Cells[2].Value.ToString() != "rur")
                                        {
                                            if (gridBalances.Rows[row].Cells[2].Value.ToString() == baseCoin)
                                            {
                                                if (Convert.ToDouble(gridBalances.Rows[row].Cells[3].Value) > 0)
                                                {
                                                    double balance = 0; double.TryParse(gridBalances.Rows[row].Cells[3].Value.ToString(), out balance);
                                                    // The amount to sell is the balance minus the safe
                                                    // amount, never below zero; a balance of 1.5 with
                                                    // 0.5 safe gives 1.0.
                                                    double sellAmount = balance - safeAmount;
                                                    if (sellAmount < 0) sellAmount = 0;
                                                    if (baseCoin != "btc" || !(sellAmount < 0.0001))
                                                    {
                                                        double limitAmount = 0;
                                                        bool skip = false;
                                                        try {
                                                            // Sets the minimum sell amount at 0.0001 in quote
                                                            // value, but never below 0.0001 of the base coin.
                                                            // With lastRate 0.002 the minimum is 0.05. With
                                                            // lastRate 0 the division gives infinity, so the
                                                            // sell is skipped.
                                                            double minAmount = (0.0001 / lastRate);
                                                            if (minAmount < 0.0001) minAmount = 0.0001;
                                                            if(minAmount <= sellAmount)
                                                            {
                                                                // A limit box that is not a number throws here; the
                                                                // catch leaves skip false and limitAmount at 0, so
                                                                // the full sellAmount is offered.
                                                                limitAmount = Convert.ToDouble(txtSellLimitAmount.Text);
                                                                // A positive limit below 0.0001 is raised to 0.0001.
                                                                if (limitAmount > 0 && limitAmount < 0.0001) limitAmount = 0.0001;

                                                                // With a limit set, only one sell order may be open
                                                                // at a time.
                                                                if (sellOrderCount >= 1 && limitAmount > 0) skip = true;
                                                            }
                                                            else skip = true;
                                                        } catch { }
                                                        
                                                        if (!skip)
                                                        {
                                                            if (baseCoin == "btc")
                                                            {
                                                                string order = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", currentPair, gridRates.Rows[0].Cells[column].Value.ToString(), sellAmount.ToString("0.00000000"));
                                                                // The limit replaces the amount only when it is
                                                                // smaller, so a sellAmount of 1.0 with a limit of
                                                                // 0.2 offers 0.2 at the pink rate.
                                                                if(limitAmount > 0 && limitAmount < sellAmount) order = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", currentPair, gridRates.Rows[0].Cells[column].Value.ToString(), limitAmount.ToString("0.00000000"));
                                                                response = CallTradeApi(order);
                                                                readData(response);
                                                                // A sell in this tick stops the buy branch below
                                                                // from running in the same tick.
                                                                sold = 1;
                                                            }
                                                            else if (baseCoin == gridBalances.Rows[row].Cells[2].Value.ToString())
                                                            {
                                                                // Other base coins also need at least 0.0001 to
                                                                // sell.
                                                                if(0.0001 <= sellAmount)
                                                                {

                                                                    string order = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", currentPair, gridRates.Rows[0].Cells[column].Value.ToString(), sellAmount.ToString("0.00000000"));
                                                                    if (limitAmount > 0 && limitAmount < sellAmount) order = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", currentPair, gridRates.Rows[0].Cells[column].Value.ToString(), limitAmount.ToString("0.00000000"));
                                                                    response = CallTradeApi(order);
                                                                    readData(response);
                                                                    sold = 1;
                                                                }
                                                                
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        } 
                                    } 
                                    row++;
                                }
                            }
                        }
                    }
                    column++;
                }
                if (sold == 0)
                {
                    // An empty or non-numeric max price leaves -1, which means buy without a price
                    // cap. A positive value buys only while it is above lastRate, for example
                    // 0.003 against 0.0025. Zero or other negative values never buy.
                    double maxPrice = -1; try { maxPrice = Convert.ToDouble(txtMaxPrice.Text); } catch { }
                    if (maxPrice == -1) { PlaceBuyOrder(); }
                    if (maxPrice > 0 && maxPrice > lastRate) { PlaceBuyOrder(); }
                }
            }
            txtStatusLine.Text = StatusLine();
            try {
                gridSummary.Rows[0].Cells[2].Value = lastRate.ToString("0.00000000");
                // The total shows base balance × lastRate + quote balance in the quote coin, for
                // example 2 × 0.01 + 0.5 = 0.52.
                gridSummary.Rows[0].Cells[3].Value = (Convert.ToDouble(gridSummary.Rows[0].Cells[0].Value) * lastRate + Convert.ToDouble(gridSummary.Rows[0].Cells[1].Value)).ToString("0.00000000");
            } catch { }
           
            timerTrade.Enabled = true;
        }

        private void PlaceBuyOrder()
        {
            // Buying goes ahead only when cell 2 of row 12 in gridMarket reads "0".
            if (gridMarket.Rows[12].Cells[2].Value.ToString() == "0")
            {
                // A green cell in column 0 of row 1 turns buying off.
                if (gridRates.Rows[1].Cells[0].Style.BackColor != Color.LightGreen)
                {
                    double price = 0;
                    double buy = 0;
                    double minimumSpend = 0;
                    double amount = 0;
                    // When the move in row 9 of gridMarket is larger than the value chosen in
                    // cmbMaxMove, the window title is cleared and no buy is placed.
                    double move = Convert.ToDouble(gridMarket.Rows[9].Cells[2].Value);
                    double maxMove = Convert.ToDouble(cmbMaxMove.Text);
                    if (move > maxMove)
                    {
                        this.Text = "";
                        return;
                    }
                    // The buy price is the green cell in row 1; with no green cell the price stays
                    // 0 and the method returns.
                    int col = 0;
                    while (col < gridRates.ColumnCount)
                    {
                        if (gridRates.Rows[1].Cells[col].Style.BackColor == Color.LightGreen)
                        {
                            price = Convert.ToDouble(gridRates.Rows[1].Cells[col].Value);
                            break;
                        }
                        col++;
                    }
                    if (price == 0) return;
                    int depthCol = 0;
                    // The yellow column of row 0 gives the amount to spend in the quote coin, and
                    // column 0 of the same row gives the minimum spend.
                    while (depthCol < gridDeposit.ColumnCount)
                    {
                        if (gridDeposit.Rows[0].Cells[depthCol].Style.BackColor == Color.Yellow)
                        {
                            buy = Convert.ToDouble(gridDeposit.Rows[0].Cells[depthCol].Value);
                            minimumSpend = Convert.ToDouble(gridDeposit.Rows[0].Cells[0].Value);
                            break;
                        }
                        depthCol++;
                    }
                    if (buy < minimumSpend) return;

                    // Keeps the highest buy price prepared so far and resets buyCooldown to 10
                    // each time that price rises.
                    if (cooldownBuyRate < price)
                    {
                        cooldownBuyRate = price; buyCooldown = 10;
                    }

                    // The amount bought is the amount spent divided by the price; spending 0.01 at
                    // 0.003 passes 3.333… to FloorTo8, and the price and amount are sent with
                    // eight decimals.
                    amount = FloorTo8(buy / price);
                    string order = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", currentPair, price.ToString("0.00000000"), amount.ToString("0.00000000"));
                    string response = CallTradeApi(order);
                    readData(response);
                }
            }
        }

        private void ApiKeysGrid_ClearSelection(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                gridKeys.ClearSelection();
            }
            catch
            {

            }
        }

        private void EmptyCellHandler(object sender, DataGridViewCellEventArgs e) { }

        private void FundsGrid_ClearSelection(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                gridBalances.ClearSelection();
            }
            catch
            {

            }
        }

        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts '.', the digits '0' to '9' and backspace (8); any other key is suppressed.
            if (e.KeyChar == '.') e.Handled = false;
            else if (e.KeyChar <= '/' || e.KeyChar >= ':')
                if (e.KeyChar != 8) e.Handled = true;
        }

        private void CancelLowestSellButton_Click(object sender, EventArgs e)
        {
            string orderId = "";
            try
            {
                // Picks the lowest-priced sell order of the current pair from the local table;
                // with no such order ExecuteScalar gives null, ToString throws, and the catch
                // leaves everything unchanged.
                sqlCommand.CommandText = "SELECT TOP 1 [order_id] FROM [ord] WHERE [pair] = @pair AND [type] = 'sell' ORDER BY [price_rate] ASC;";
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.AddWithValue("@pair", currentPair);
                orderId = sqlCommand.ExecuteScalar().ToString();
                sqlCommand.Parameters.Clear();
                string parameters = string.Format("CancelOrder&order_id={0}", orderId);
                // The local row is removed before the exchange cancel, the same order of steps
                // used by the other cancel handlers.
                sqlCommand.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                sqlCommand.Parameters.AddWithValue("@order_id", Convert.ToInt64(orderId));
                sqlCommand.ExecuteNonQuery();
                sqlCommand.Parameters.Clear();
                string response = CallTradeApi(parameters);
                readData(response);
                setord();
            }
            catch
            {

            }
        }

        private void CancelHighestSellButton_Click(object sender, EventArgs e)
        {
            string orderId = "";
            try
            {
                // Same as the lowest-sell cancel, except that the highest-priced sell order of the
                // current pair is chosen by sorting in descending order.
                sqlCommand.CommandText = "SELECT TOP 1 [order_id] FROM [ord] WHERE [pair] = @pair AND [type] = 'sell' ORDER BY [price_rate] DESC;";
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.AddWithValue("@pair", currentPair);
                orderId = sqlCommand.ExecuteScalar().ToString();
                sqlCommand.Parameters.Clear();
                string parameters = string.Format("CancelOrder&order_id={0}", orderId);
                sqlCommand.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                sqlCommand.Parameters.AddWithValue("@order_id", Convert.ToInt64(orderId));
                sqlCommand.ExecuteNonQuery();
                sqlCommand.Parameters.Clear();
                string response = CallTradeApi(parameters);
                readData(response);
                setord();
            }
            catch
            {

            }
        }


    }
}
