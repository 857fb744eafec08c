/*
 * Event handlers for a WinForms trading window on the yobit exchange. MainForm_Load runs first: it
 * picks the domain, fills the pair lists from the exchange info endpoint, restores the saved pair
 * and lays out the fixed rows and colours of every grid that the other handlers later index into.
 * The buy, sell-all and cancel handlers each build a command string that goes through CallTradeApi
 * and then readData. State shared between handlers includes currentPair, baseCoin and quoteCoin,
 * the buyCooldown and cooldownBuyRate pair, and cell colours that mark the user's choices. The
 * market timer is enabled only at the end of loading, once the grids exist.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace A
{
    public sealed partial class MainForm : Form
    {
        /// <summary>
        /// Places one buy order for currentPair at the rate typed in txtBuyRate, spending the
        /// highlighted deposit amount. Any exception, such as rate text that is not a number or an
        /// empty grid, is swallowed by the empty catch, so the click then simply does nothing.
        /// </summary>
        private void BuyButton_Click(object sender, EventArgs e)
        {
            try
            {
                double targetValue = 0d;
                double firstValue = 0d;
                double rate = Convert.ToDouble(txtBuyRate.Text);
                // A zero rate returns before any order is built, which also keeps the division
                // that computes amount from ever dividing by zero.
                if (rate == 0d)
                {
                    return;
                }
                // Only the first column in row 0 painted with Color.Yellow is used; if no column has
                // that colour both values stay 0 and the order still goes ahead with an amount of
                // zero.
                for (int column = 0; column < gridDeposit.ColumnCount; column++)
                {
                    if (gridDeposit.Rows[0].Cells[column].Style.BackColor == Color.Yellow)
                    {
                        targetValue = Convert.ToDouble(gridDeposit.Rows[0].Cells[column].Value);
                        firstValue = Convert.ToDouble(gridDeposit.Rows[0].Cells[0].Value);
                        break;
                    }
                }
                // The highlighted value must be at least the first-column value: a yellow cell of
                // 0.005 against a first cell of 0.01 returns with no order, while equal values go
                // ahead.
                if (targetValue < firstValue)
                {
                    return;
                }
                // Sets a ten-tick countdown and stores the buy rate in cooldownBuyRate; CooldownTimer_Tick
                // clears cooldownBuyRate once buyCooldown reaches zero.
                buyCooldown = 10;
                cooldownBuyRate = Convert.ToDouble(txtBuyRate.Text);
                // Amount is the quote-currency sum from the highlighted cell divided by the rate,
                // so 0.01 at a rate of 0.002 asks to buy 5 units; FloorTo8 is applied before the amount
                // is formatted to eight decimals.
                double amount = FloorTo8(targetValue / rate);
                // The rate is sent as the text the user typed, not the parsed double, while the
                // amount is the floored value fixed to eight decimals.
                string parameters = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", currentPair, txtBuyRate.Text, amount.ToString("0.00000000"));
                string response = CallTradeApi(parameters);
                readData(response);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets through digits, the dot and backspace (key code 8) and swallows every other key by
        /// setting Handled. '/' and ':' sit just below '0' and just above '9', so the range test
        /// rejects anything outside 0-9. Each key is checked on its own, so a second dot also
        /// passes.
        /// </summary>
        private void PriceTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else if (e.KeyChar <= '/' || e.KeyChar >= ':')
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Volume-weighted average of gridSellOrders, with price in column 0 and amount in column
        /// 1. Rows (100, 1) then (130, 2) seed the average at 100 with total 1, then give newTotal
        /// 3 and 100*1/3 + 130*2/3 = 120. Fewer than two rows returns an empty string.
        /// </summary>
        private string CalculateAveragePrice()
        {
            int rowCount = gridSellOrders.Rows.Count;
            if (rowCount < 2)
            {
                return "";
            }
            double averagePrice = 0d;
            double totalAmount = 0d;
            double price = 0d;
            double amount = 0d;
            double newTotal = 0d;
            for (int row = 0; row < rowCount; row++)
            {
                // While either running value is zero the current row reseeds both, so a leading
                // row with price or amount 0 is replaced by the next row rather than averaged in.
                if (averagePrice == 0d || totalAmount == 0d)
                {
                    averagePrice = Convert.ToDouble(gridSellOrders.Rows[row].Cells[0].Value);
                    totalAmount = Convert.ToDouble(gridSellOrders.Rows[row].Cells[1].Value);
                }
                else
                {
                    // A blank cell converts to 0, so a row with no amount adds zero weight and
                    // leaves the average unchanged.
                    price = Convert.ToDouble(gridSellOrders.Rows[row].Cells[0].Value);
                    amount = Convert.ToDouble(gridSellOrders.Rows[row].Cells[1].Value);
                    newTotal = totalAmount + amount;
                    averagePrice = averagePrice * totalAmount / newTotal + price * amount / newTotal;
                    totalAmount = newTotal;
                }
            }
            // The result is formatted to eight decimals, the same text form the order commands
            // use.
            return averagePrice.ToString("0.00000000");
        }

        /// <summary>
        /// Fills txtAveragePrice, which SellAllButton_Click then sends as the sell rate.
        /// </summary>
        private void AveragePrice_Click(object sender, EventArgs e)
        {
            txtAveragePrice.Text = CalculateAveragePrice();
        }

        /// <summary>
        /// Sends one sell order per matching balance row, each with its own CallTradeApi and
        /// readData call. This handler has no try/catch, so a cell that fails to convert raises an
        /// exception out of the click.
        /// </summary>
        private void SellAllButton_Click(object sender, EventArgs e)
        {
            for (int row = 0; row < gridBalances.RowCount; row++)
            {
                // Only balance rows whose currency column matches baseCoin, the first half of the
                // current pair, are sold.
                if (Convert.ToString(gridBalances.Rows[row].Cells[2].Value) == baseCoin)
                {
                    // Amounts of 0.0001 or less are skipped; the amount goes out as the cell text,
                    // while the rate always comes from the average-price box txtAveragePrice.
                    if (Convert.ToDouble(gridBalances.Rows[row].Cells[3].Value) > 0.0001)
                    {
                        // The amount is the balance cell's text exactly as stored, with no
                        // rounding.
                        string parameters = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", currentPair, txtAveragePrice.Text, Convert.ToString(gridBalances.Rows[row].Cells[3].Value));
                        string response = CallTradeApi(parameters);
                        readData(response);
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the whole window. The order of steps matters: grids get their rows before
        /// anything writes to them, balances are set up after the API keys are loaded, and
        /// timerMarket starts last.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A second command-line argument of "2" gives the instance the bot_2_ prefix,
                // which keeps its settings and note files apart from the first instance. A missing
                // argument throws and is ignored, leaving filePrefix unchanged.
                if (this.commandLineArgs[1] != null)
                {
                    if (this.commandLineArgs[1] == "2")
                    {
                        this.filePrefix = "bot_2_";
                    }
                }
            }
            catch
            {
            }
            // The Yes or No answer sets exchangeDomain, which every later request URL in this
            // method is built from.
            DialogResult dialogResult = MessageBox.Show("Использовать домен yobit.net(да,yes), (нет,no) = использовать yobit.io", "да,yes = net, нет,no = io", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                this.exchangeDomain = "yobit.net";
            }
            if (dialogResult == DialogResult.No)
            {
                this.exchangeDomain = "yobit.io";
            }
            this.txtVersion.Text = "free ver: " + Assembly.GetExecutingAssembly().GetName().Version;
            // The data folder is created before the database is opened, and the note files below
            // are read from it.
            this.dataFolder = this.userDataPath + "\\simple_bot\\yobit_bot";
            this.CreateBotFolder();
            this.OpenDatabase();
            // DropDownList style stops free typing, so each of these boxes can only hold an item
            // from its list.
            this.cmbUsdPairs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBtcPairs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRurPairs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOtherPairs.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCancelBuysAfter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCancelSellsAfter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbMaxMove.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRateHeader.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox9.DropDownStyle = ComboBoxStyle.DropDownList;

            // Column 0 lists the coins offered for deposit-address lookup, one per row.
            gridDepositAddresses.Rows.Add(8);
            gridDepositAddresses.Rows[0].Cells[0].Value = "btc";
            gridDepositAddresses.Rows[1].Cells[0].Value = "eth";
            gridDepositAddresses.Rows[2].Cells[0].Value = "etc";
            gridDepositAddresses.Rows[3].Cells[0].Value = "dash";
            gridDepositAddresses.Rows[4].Cells[0].Value = "zec";
            gridDepositAddresses.Rows[5].Cells[0].Value = "ltc";
            gridDepositAddresses.Rows[6].Cells[0].Value = "doge";
            gridDepositAddresses.Rows[7].Cells[0].Value = "lsk";
            gridDepositAddresses.Rows[8].Cells[0].Value = "bcc";
            foreach (DataGridViewColumn column in gridDepositAddresses.Columns)
            {
                column.ToolTipText = "двойной клик по монете, отобразить кошелек для депозита";
            }

            // Column 1 names a market per row; ComparePrice_Click writes only row 1, putting the
            // price in column 2 and the percent gap in column 3.
            gridCompare.Rows.Add(7);
            gridCompare.Rows[0].Cells[0].Value = " 0";
            gridCompare.Rows[0].Cells[1].Value = "yobit";
            gridCompare.Rows[0].Cells[3].Value = "0";
            gridCompare.Rows[1].Cells[0].Value = " 1";
            gridCompare.Rows[1].Cells[1].Value = "bittrex";
            gridCompare.Rows[2].Cells[0].Value = " 2";
            gridCompare.Rows[2].Cells[1].Value = "poloniex";
            gridCompare.Rows[3].Cells[0].Value = " 3";
            gridCompare.Rows[3].Cells[1].Value = "hitbtc";
            gridCompare.Rows[4].Cells[0].Value = " 4";
            gridCompare.Rows[4].Cells[1].Value = "livecoin";
            gridCompare.Rows[5].Cells[0].Value = " 5";
            gridCompare.Rows[5].Cells[1].Value = "exmo";
            gridCompare.Rows[6].Cells[0].Value = " 6";
            gridCompare.Rows[6].Cells[1].Value = "cryptopia";
            gridCompare.Rows[7].Cells[0].Value = " 7";
            gridCompare.Rows[7].Cells[1].Value = "wex";

            // The pair list is read from Download first and from the Setting file cache if that is empty.
            string text = this.Download("https://" + this.exchangeDomain + "/api/3/info");
            // An empty string from Download is treated as a failed fetch.
            if (text == "")
            {
                text = this.Setting("https://" + this.exchangeDomain + "/api/3/info", 0, "");
            }
            // Close only schedules the form to shut, so this method returns after it; the same holds
            // for the parse failure below.
            if (text == "")
            {
                MessageBox.Show("(секция получить список пар)Error connect https://yobit.net/api/3/info нет соединения с интернетом, возможно программу блокирует антивирус, попробуйте перезапустить программу.");
                this.Close();
                return;
            }
            // The downloaded text is handed to Setting with flag 1 under the yobit.net URL key,
            // whichever domain was chosen.
            this.Setting("https://yobit.net/api/3/info", 1, text);
            JObject jObject = new JObject();
            try
            {
                // Only the "pairs" object is kept; invalid JSON, or a "pairs" value that is not an
                // object, lands in the catch.
                jObject = (JObject)JObject.Parse(text)["pairs"];
            }
            catch
            {
                MessageBox.Show("(секция получить список пар)Error connect https://yobit.net/api/3/info нет соединения с интернетом, возможно программу блокирует антивирус, попробуйте перезапустить программу.");
                this.Close();
                return;
            }
            // Pairs are sorted by substring, checking "_btc" first, so a name containing both
            // "_btc" and "_usd" goes to the BTC list. Names with none of the three suffixes are
            // not added anywhere here.
            foreach (KeyValuePair<string, JToken> keyValuePair in jObject)
            {
                if (keyValuePair.Key.IndexOf("_btc") != -1)
                {
                    this.cmbBtcPairs.Items.Add(keyValuePair.Key);
                }
                else if (keyValuePair.Key.IndexOf("_usd") != -1)
                {
                    this.cmbUsdPairs.Items.Add(keyValuePair.Key);
                }
                else if (keyValuePair.Key.IndexOf("_rur") != -1)
                {
                    this.cmbRurPairs.Items.Add(keyValuePair.Key);
                }
            }

            // btc_usd is the default unless a pair was saved under this instance's prefix.
            this.currentPair = "btc_usd";
            string savedPair = this.Setting(this.filePrefix + "pair", 0, "");
            if (savedPair != "")
            {
                this.currentPair = savedPair;
            }
            string[] separator = new string[]
            {
                "_"
            };
            // Splitting on "_" gives the two halves: "eth_btc" yields baseCoin "eth" and quoteCoin
            // "btc". A saved pair without "_" throws when array[1] is read.
            string[] array = this.currentPair.Split(separator, StringSplitOptions.None);
            this.baseCoin = array[0];
            this.quoteCoin = array[1];
            gridSummary.Columns[0].HeaderText = this.baseCoin;
            gridSummary.Columns[1].HeaderText = this.quoteCoin;

            // Row 0 carries the colour scheme: green for the base column, pink for the quote
            // column, and yellow in column 3.
            gridSummary.Rows.Add(4);
            gridSummary.Rows[0].Cells[1].Value = 0;
            gridSummary.Rows[1].Cells[1].Value = 0;
            gridSummary.Rows[2].Cells[1].Value = 0;
            gridSummary.Rows[3].Cells[1].Value = 0;
            gridSummary.Rows[4].Cells[1].Value = 0;
            gridSummary.Rows[0].Cells[0].Style.BackColor = Color.LightGreen;
            gridSummary.Rows[0].Cells[1].Style.BackColor = Color.LightPink;
            gridSummary.Rows[0].Cells[2].Style.BackColor = Color.LightCyan;
            gridSummary.Rows[0].Cells[3].Style.BackColor = Color.Yellow;

            // Column 1 holds the label and column 2 the value of each market row. The order
            // counters in rows 11 and 12 start at "0".
            gridMarket.Rows.Add(12);
            gridMarket.Rows[0].Cells[0].Value = "0";
            gridMarket.Rows[0].Cells[1].Value = "pair";
            gridMarket.Rows[0].Cells[2].Value = this.currentPair;
            gridMarket.Rows[0].Cells[0].Style.BackColor = Color.LightSteelBlue;
            gridMarket.Rows[0].Cells[1].Style.BackColor = Color.LightSteelBlue;
            gridMarket.Rows[0].Cells[2].Style.BackColor = Color.LightSteelBlue;
            // The pair name in row 0 is set in bold Verdana so it stands out from the numeric
            // rows.
            gridMarket.Rows[0].Cells[2].Style.Font = new Font("Verdana", 9f, FontStyle.Bold);
            gridMarket.Rows[1].Cells[0].Value = "1";
            gridMarket.Rows[1].Cells[1].Value = "24h high";
            gridMarket.Rows[1].Cells[1].Style.BackColor = Color.LightPink;
            gridMarket.Rows[2].Cells[0].Value = "2";
            gridMarket.Rows[2].Cells[1].Value = "24h avg";
            gridMarket.Rows[3].Cells[0].Value = "3";
            gridMarket.Rows[3].Cells[1].Value = "24h low";
            gridMarket.Rows[3].Cells[1].Style.BackColor = Color.LightGreen;
            gridMarket.Rows[4].Cells[0].Value = "4";
            gridMarket.Rows[4].Cells[1].Value = "vol_l";
            gridMarket.Rows[5].Cells[0].Value = "5";
            gridMarket.Rows[5].Cells[1].Value = "vol_r";
            gridMarket.Rows[6].Cells[0].Value = "6";
            gridMarket.Rows[6].Cells[1].Value = "sell";
            gridMarket.Rows[6].Cells[1].Style.BackColor = Color.LightPink;
            gridMarket.Rows[7].Cells[0].Value = "7";
            gridMarket.Rows[7].Cells[1].Value = "last";
            gridMarket.Rows[8].Cells[0].Value = "8";
            gridMarket.Rows[8].Cells[1].Value = "buy";
            gridMarket.Rows[8].Cells[1].Style.BackColor = Color.LightGreen;
            gridMarket.Rows[9].Cells[0].Value = "9";
            gridMarket.Rows[9].Cells[1].Value = "move";
            gridMarket.Rows[10].Cells[0].Value = "10";
            gridMarket.Rows[10].Cells[1].Value = "update";
            gridMarket.Rows[11].Cells[0].Value = "11";
            gridMarket.Rows[11].Cells[1].Value = "count sell";
            gridMarket.Rows[11].Cells[1].Style.BackColor = Color.LightPink;
            gridMarket.Rows[11].Cells[2].Value = "0";
            gridMarket.Rows[12].Cells[0].Value = "12";
            gridMarket.Rows[12].Cells[1].Value = "count buy";
            gridMarket.Rows[12].Cells[1].Style.BackColor = Color.LightGreen;
            gridMarket.Rows[12].Cells[2].Value = "0";

            // Color.Yellow marks the default cell whose value BuyButton_Click uses as the spend amount.
            gridDeposit.Rows[0].Cells[3].Style.BackColor = Color.Yellow;

            // Row 0 is the sell row and row 1 the buy row, in the same pink and green used in the
            // market grid.
            gridRates.Rows.Add(1);
            gridRates.Rows[0].Cells[0].Style.BackColor = Color.LightPink;
            gridRates.Rows[0].Cells[0].Value = "sell";
            gridRates.Rows[1].Cells[0].Style.BackColor = Color.LightGreen;
            gridRates.Rows[1].Cells[0].Value = "buy";

            // Column 1 labels the key and bot-control rows. Row 2 shows the instance prefix with
            // underscores turned to spaces, so "bot_2_" displays as "bot 2 ".
            gridKeys.Rows.Add(3);
            gridKeys.Rows[0].Cells[0].Value = "0";
            gridKeys.Rows[0].Cells[1].Value = "api key";
            gridKeys.Rows[1].Cells[0].Value = "1";
            gridKeys.Rows[1].Cells[1].Value = "api sign";
            gridKeys.Rows[2].Cells[0].Value = "2";
            gridKeys.Rows[2].Cells[1].Value = "bot start";
            gridKeys.Rows[3].Cells[0].Value = "3";
            gridKeys.Rows[3].Cells[1].Value = "bot stop";
            gridKeys.Rows[2].Cells[2].Value = this.filePrefix.Replace("_", " ");
            this.loadApi();
            // The balances grid needs its rows before setempty and ShowSavedBalances fill it.
            gridBalances.Rows.Add(12);
            this.setempty();
            this.ShowSavedBalances();
            // Each note file is optional: a missing or unreadable file leaves its text box empty.
            // Both file names carry filePrefix, so each instance has its own notes.
            try
            {
                this.txtScript.Text = File.ReadAllText(this.dataFolder + "\\" + this.filePrefix + "bloknot1.txt");
            }
            catch
            {
            }
            try
            {
                this.txtNotes.Text = File.ReadAllText(this.dataFolder + "\\" + this.filePrefix + "bloknot2.txt");
            }
            catch
            {
            }
            // Market polling starts only here, after every grid and the pair fields are ready.
            this.timerMarket.Enabled = true;
        }

        /// <summary>
        /// Counts buyCooldown down by one per tick. BuyButton_Click sets it to 10, so
        /// cooldownBuyRate is cleared on the first tick after ten decrements.
        /// </summary>
        private void CooldownTimer_Tick(object sender, EventArgs e)
        {
            // cooldownBuyRate holds its value only while the countdown is running; when buyCooldown hits zero it is
            // reset on each tick.
            if (this.buyCooldown <= 0)
            {
                this.cooldownBuyRate = 0.0;
                return;
            }
            if (this.buyCooldown > 0)
            {
                this.buyCooldown--;
            }
        }

        /// <summary>
        /// Hands the folder path to the shell so the data folder opens for the user.
        /// </summary>
        private void OpenFolder_Click(object sender, EventArgs e)
        {
            Process.Start(this.dataFolder);
        }

        /// <summary>
        /// The track bar works in hundredths of a percent: a value of 50, the value
        /// ResetColors_Click restores, shows as "0.5 %".
        /// </summary>
        private void PercentTrackBar_Scroll(object sender, EventArgs e)
        {
            this.lblPercent.Text = (Convert.ToDouble(this.trackBarPercent.Value) / 100.0) + " %";
        }

        /// <summary>
        /// Cancels buy orders whose time in column 5, in seconds, is older than the cutoff chosen
        /// in cmbCancelBuysAfter. Column 4 holds the order id. Period text that is not a number
        /// after its unit is stripped throws, because there is no catch here.
        /// </summary>
        private void timerCancelBuys_Tick(object sender, EventArgs e)
        {
            if (gridBuyOrders.Rows.Count == -1)
            {
                return;
            }
            // Unless a period is recognised below, the cutoff stays at the current time.
            int threshold = this.nowSeconds;
            string period = this.cmbCancelBuysAfter.Text;
            if (period.IndexOf(" h") != -1)
            {
                period = period.Replace(" h", "");
                // Cutoff in seconds: with nowSeconds as the current time, "2 h" gives nowSeconds - 7200 and "15 min"
                // gives nowSeconds - 900; any other text leaves the cutoff at nowSeconds, so every order older than
                // now qualifies.
                threshold = this.nowSeconds - Convert.ToInt32(period) * 3600;
            }
            if (period.IndexOf(" min") != -1)
            {
                period = period.Replace(" min", "");
                threshold = this.nowSeconds - Convert.ToInt32(period) * 60;
            }
            // The loop stops one short of Rows.Count, so the grid's last row is never read.
            for (int row = 0; row < gridBuyOrders.Rows.Count - 1; row++)
            {
                // A blank id or time ends the whole tick rather than skipping the row, so later
                // rows wait for the next tick.
                if (gridBuyOrders.Rows[row].Cells[4].Value == null)
                {
                    return;
                }
                if (gridBuyOrders.Rows[row].Cells[5].Value == null)
                {
                    return;
                }
                if (Convert.ToInt32(gridBuyOrders.Rows[row].Cells[5].Value) < threshold)
                {
                    long orderId = Convert.ToInt64(gridBuyOrders.Rows[row].Cells[4].Value);
                    string parameters = string.Format("CancelOrder&order_id={0}", orderId);
                    // The local [ord] row is deleted through a parameter before the cancel request
                    // goes out. The parameters are cleared both before and after, because
                    // sqlCommand is a shared object.
                    this.sqlCommand.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                    this.sqlCommand.Parameters.Clear();
                    this.sqlCommand.Parameters.AddWithValue("@order_id", orderId);
                    this.sqlCommand.ExecuteNonQuery();
                    this.sqlCommand.Parameters.Clear();
                    string response = CallTradeApi(parameters);
                    readData(response);
                    // setord runs after every cancel while the loop keeps reading gridBuyOrders by index.
                    this.setord();
                }
            }
        }

        /// <summary>
        /// Clearing the other three lists keeps only one pair selection visible. A list whose
        /// SelectedItem is null returns early, as this one does.
        /// </summary>
        private void RurPairs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbOtherPairs.SelectedIndex = -1;
            this.cmbBtcPairs.SelectedIndex = -1;
            this.cmbUsdPairs.SelectedIndex = -1;
            // A null label in gridMarket row 0 means MainForm_Load has not yet built that grid, so
            // any selection event raised while the form is loading is ignored.
            if (gridMarket.Rows[0].Cells[1].Value == null || this.cmbRurPairs.SelectedItem == null)
            {
                return;
            }
            this.SelectPair(Convert.ToString(this.cmbRurPairs.SelectedItem));
        }

        private void ExtraPairs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbBtcPairs.SelectedIndex = -1;
            this.cmbUsdPairs.SelectedIndex = -1;
            this.cmbRurPairs.SelectedIndex = -1;
            if (gridMarket.Rows[0].Cells[1].Value == null || this.cmbOtherPairs.SelectedItem == null)
            {
                return;
            }
            this.SelectPair(Convert.ToString(this.cmbOtherPairs.SelectedItem));
        }

        /// <summary>
        /// Returns the highlight cells to their defaults: deposit column 3 yellow, which is the
        /// spend cell BuyButton_Click reads, and rates column 4 pink and green. Nine columns are
        /// reset in each grid.
        /// </summary>
        private void ResetColors_Click(object sender, EventArgs e)
        {
            for (int column = 0; column < 9; column++)
            {
                gridDeposit.Rows[0].Cells[column].Style.BackColor = Color.White;
            }
            gridDeposit.Rows[0].Cells[3].Style.BackColor = Color.Yellow;
            for (int column = 0; column < 9; column++)
            {
                gridRates.Rows[0].Cells[column].Style.BackColor = Color.White;
                gridRates.Rows[1].Cells[column].Style.BackColor = Color.White;
            }
            this.trackBarPercent.Value = 50;
            gridRates.Rows[0].Cells[4].Style.BackColor = Color.LightPink;
            gridRates.Rows[1].Cells[4].Style.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// The same key filter as PriceTextBox_KeyPress: digits, dot and backspace only.
        /// </summary>
        private void AmountTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else if (e.KeyChar <= '/' || e.KeyChar >= ':')
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Fetches Bittrex tickers and compares the Bittrex last price for the current pair with
        /// the local lastRate, writing the results to row 1 of gridCompare.
        /// </summary>
        private void ComparePrice_Click(object sender, EventArgs e)
        {
            BittrexTicker state = new BittrexTicker();
            state.owner = this;
            MessageBox.Show("LTC donation  LExampleDonationAddress00000000000");
            state.answer = "";
            bool found = false;
            // Invoke is called from the UI thread here, so Fetch runs and finishes before
            // state.answer is checked.
            this.Invoke(new Action(state.Fetch));
            if (state.answer == "")
            {
                gridCompare.Rows[1].Cells[2].Value = "error";
                gridCompare.Rows[1].Cells[3].Value = "-";
                return;
            }
            try
            {
                // Names are normalised to the local format, so "BTC-USDT" becomes "btc_usd" and a
                // Bittrex name is the reverse of this bot's pair, which is why quoteCoin comes first in
                // the comparison below.
                state.answer = state.answer.ToLower().Replace("-", "_").Replace("usdt", "usd");
                // Lower-casing the whole reply is also why the field names are read as
                // "marketname" and "last".
                foreach (JToken market in JObject.Parse(state.answer)["result"])
                {
                    if (this.quoteCoin + "_" + this.baseCoin == Convert.ToString(market["marketname"]))
                    {
                        double last = Convert.ToDouble(market["last"]);
                        double percent;
                        // The sign shows how far the local price lastRate is above or below the other
                        // market: 110 here against 100 there shows "-10.0"; equal prices leave the
                        // old percent in place.
                        if (this.lastRate > last)
                        {
                            percent = (this.lastRate / last - 1d) * 100d;
                            gridCompare.Rows[1].Cells[3].Value = "-" + percent.ToString("0.0");
                        }
                        if (this.lastRate < last)
                        {
                            percent = (last / this.lastRate - 1d) * 100d;
                            gridCompare.Rows[1].Cells[3].Value = percent.ToString("0.0");
                        }
                        // The Bittrex price is written to eight decimals whether or not the
                        // percent cell changed.
                        gridCompare.Rows[1].Cells[2].Value = last.ToString("0.00000000");
                        found = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            // Reached when no market matches or the reply fails to parse; either way the row shows
            // "no pair".
            if (!found)
            {
                gridCompare.Rows[1].Cells[2].Value = "no pair";
                gridCompare.Rows[1].Cells[3].Value = "-";
            }
        }
    }
}
