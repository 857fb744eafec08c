using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Newtonsoft.Json.Linq;

namespace YobitBeepBot
{

    public sealed partial class MainForm : Form
    {
        [DllImport("user32.dll", EntryPoint = "GetKeyState", CharSet = CharSet.Unicode)]
        public static extern short GetKeyState(Keys key);

        private string settingsPrefix = "bot_1_";
        private string[] commandLineArgs = Environment.GetCommandLineArgs();
        private string startupPath = Application.StartupPath;
        private string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private string userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public string dataFolder = "";
        private int unixTime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        private string message = "";
        private SqlCeConnection connection;
        private SqlCeCommand command;
        private SqlCeDataReader reader;
        private string apiKey = "";
        private string apiSecret = "";
        private string apiExtra = "";

        public string pair = "";
        private string firstCurrency = "";
        public string secondCurrency = "";

        public double lastPrice;
        public int sellMode;
        public int buyMode;
        private int counter1;
        private double value1;
        private double value2;
        private double value3;
        private double value4;
        private double value5;
        private double value6;
        private double value7;
        private double value8;
        private string text1 = "";
        private string text2 = "";
        private string text3 = "";
        private int buyCounter;
        private double maxBuyPrice;
        public string exchangeHost = "yobit.net";
        private Random random = new Random();

        private System.ComponentModel.IContainer components;
        private Button button1;
        private DataGridView gridInfo;
        private System.Windows.Forms.Timer timerRefresh;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridView gridDepth;
        private Label label1;
        private Label label2;
        private DataGridView gridPrices;
        private DataGridView gridApiKeys;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridView gridFunds;
        private System.Windows.Forms.Timer timerTrade;
        private DataGridView dataGridView1;
        private DataGridView gridOrders;
        private Label label3;
        private Label label4;
        private TextBox txtNotes1;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private Button button2;
        private Button button3;
        private TextBox txtSelectedPrice;
        private Button button4;
        private Button button5;
        private TextBox textBox1;
        private Button button6;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private TrackBar trackBar1;
        private Label label5;
        private System.Windows.Forms.Timer timer1;
        private ToolTip toolTip1;
        private Button button7;
        private TextBox textBox2;
        private ComboBox cmbMaxBtc;
        private System.Windows.Forms.Timer timer2;
        private Button button8;
        private TextBox txtStatus;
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
        private TextBox textBox4;
        private Panel panel2;
        private Label label12;
        private Label lblPrice;
        private TextBox txtMaxPrice;
        private Label label13;
        private TextBox txtNotes2;
        private Label label14;
        public DataGridView dataGridView2;
        private Panel panel3;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private Label label15;
        private ComboBox cmbPairs2;
        private ComboBox cmbPairs1;
        private TextBox txtSellLimit;
        private Label label16;
        private Label label17;
        private Label lblSellLimit;
        private Label label18;
        private Panel panel4;
        private Label label19;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private Label label20;
        private Label label21;
        private Panel panel5;
        private Label label22;
        private System.Windows.Forms.Timer timer3;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private DataGridView dataGridView3;
        private ComboBox comboBox5;
        private Panel panel6;
        private ComboBox comboBox6;
        private Button button19;
        public DataGridView gridTotals;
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
        private TextBox textBox7;
        private Label label26;
        private ComboBox comboBox8;
        private TextBox textBox8;
        private TextBox textBox9;
        private ComboBox comboBox9;
        private Button button24;

        public MainForm()
        {
            Y();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        private void CancelOrderButton_Click(object sender, EventArgs e)
        {
            if (gridOrders.Rows[0].Cells[4].Value == null) return;
            long by = Convert.ToInt64(gridOrders.Rows[0].Cells[4].Value);
            string @do = string.Format("CancelOrder&order_id={0}", by);
            command.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
            command.Parameters.Clear();
            command.Parameters.AddWithValue("@order_id", by);
            int fr = command.ExecuteNonQuery();
            command.Parameters.Clear();
            string @as = C(@do);
            Y(@as);
            H();
        }

        private void SelectPair(string newPair)
        {
            if (newPair == "") return;
            System.Windows.Forms.DialogResult _dr = MessageBox.Show("LTC donation  LExampleDonationAddress000000000000");
            gridInfo.Rows[0].Cells[2].Value = newPair;
            string on = newPair;
            string[] separator = new string[1];
            separator[0] = "_";
            string[] or = on.Split(separator, StringSplitOptions.None);
            pair = newPair;
            firstCurrency = or[0];
            secondCurrency = or[1];
            lblPrice.Text = "price " + firstCurrency;
            lblSafeSecond.Text = "safe " + secondCurrency;
            lblSafeFirst.Text = "safe " + firstCurrency;
            lblSellLimit.Text = "limit " + firstCurrency;
            gridTotals.Columns[0].HeaderText = firstCurrency;
            gridTotals.Columns[1].HeaderText = secondCurrency;
            try
            {
                gridInfo.Rows[4].Cells[1].Value = "vol " + firstCurrency;
                gridInfo.Rows[5].Cells[1].Value = "vol " + secondCurrency;
            }
            catch
            {

            }

            string _saved = this.U(settingsPrefix + "pair", 1, newPair);
        }

        private void PairList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox1.SelectedIndex = -1;
            cmbPairs1.SelectedIndex = -1;
            comboBox2.SelectedIndex = -1;
            if (gridInfo.Rows[0].Cells[1].Value == null || cmbPairs2.SelectedItem == null) return;
            this.SelectPair(cmbPairs2.SelectedItem.ToString());
        }

        private void PairList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox1.SelectedIndex = -1;
            cmbPairs2.SelectedIndex = -1;
            comboBox2.SelectedIndex = -1;
            if (gridInfo.Rows[0].Cells[1].Value == null || cmbPairs1.SelectedItem == null) return;
            this.SelectPair(cmbPairs1.SelectedItem.ToString());
        }

        private void TimerRefresh_Tick(object sender, EventArgs e)
        {
            timerRefresh.Enabled = false;
            this.unixTime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            this.C();
            this.K();
            timerRefresh.Enabled = true;
            if ((MainForm.GetKeyState(Keys.W) & 256) == 256) if ((MainForm.GetKeyState(Keys.S) & 256) == 256) cmbMaxBtc.Visible = true;
        }

        private void RefreshOnCell1(object sender, DataGridViewCellEventArgs e)
        {
            this.C();
        }

        private void RefreshOnCell2(object sender, DataGridViewCellEventArgs e)
        {
            this.C();
        }

        private void PricesGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            int _2 = e.ColumnIndex; int _3 = e.RowIndex;
            if (_2 > 0)
            {
                if (_3 > -1)
                {
                    if (gridPrices.Rows[_3].Cells[_2].Value != null)
                    {
                        txtSelectedPrice.Text = gridPrices.Rows[_3].Cells[_2].Value.ToString();
                    }
                }
            }
            this.C();
        }

        private void DepthGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                gridDepth.SelectedCells[0].Selected = false;
            }
            catch
            {

            }
            int _2 = e.ColumnIndex; int _3 = e.RowIndex;
            int _sr = gridDepth.ColumnCount; if (_3 < 0 || _2 < 0) return; for (int fr = 0; fr < _sr; fr++) gridDepth.Rows[_3].Cells[fr].Style.BackColor = Color.White; gridDepth.Rows[0].Cells[_2].Style.BackColor = Color.Yellow;
        }

        private void PricesGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                gridPrices.SelectedCells[0].Selected = false;
            }
            catch
            {

            }
            int _2 = e.ColumnIndex; int _3 = e.RowIndex;
            int _sr = gridPrices.ColumnCount; if (_3 < 0 || _2 < 0) return; for (int fr = 0; fr < _sr; fr++) gridPrices.Rows[_3].Cells[fr].Style.BackColor = Color.White;
            if (_3 == 0) gridPrices.Rows[_3].Cells[_2].Style.BackColor = Color.LightPink;
            if (_3 == 1) gridPrices.Rows[_3].Cells[_2].Style.BackColor = Color.LightGreen;
        }

        private void HighlightSellPrice(int column)
        {
            int fr = 0;
            while (fr < gridPrices.ColumnCount) { gridPrices.Rows[0].Cells[fr].Style.BackColor = Color.White; fr++; }
            gridPrices.Rows[0].Cells[column].Style.BackColor = Color.LightPink;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try { if (connection != null) { connection.Close(); connection.Dispose(); connection = null; } } catch { }
            try { if (connection != null) { connection.Close(); connection.Dispose(); connection = null; } } catch { }

            try {
                string _s1 = txtNotes1.Text;
                File.WriteAllText(string.Concat(dataFolder, "\\", settingsPrefix, "bloknot1.txt"), _s1);

                string _s2 = txtNotes2.Text;
                File.WriteAllText(string.Concat(dataFolder, "\\", settingsPrefix, "bloknot2.txt"), _s2);
            } catch { }
            
        }

        private void ApiKeysGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int _sc = e.RowIndex;
            if (_sc < 2) return;
            if (_sc == 2)
            {
                if (apiKey.Length == 0x20) if (apiSecret.Length == 0x20) { gridApiKeys.Rows[3].Cells[2].Value = apiKey.Substring(0, 6); this.R(); timerTrade.Enabled = true; return; }
                if (gridApiKeys.Rows[0].Cells[2].Value == null || gridApiKeys.Rows[1].Cells[2].Value == null) { 
                    System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, наберите апи ключи с привелегиями инфо и трейдинг, не включайте привелегию на вывод!");
                    return; 
                }
                apiKey = gridApiKeys.Rows[0].Cells[2].Value.ToString();
                apiSecret = gridApiKeys.Rows[1].Cells[2].Value.ToString();
                if (apiKey.Length != 0x20 || apiSecret.Length != 0x20) { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, неправильные ключи"); apiKey = ""; apiSecret = ""; return; }
                gridApiKeys.Rows[3].Cells[2].Value = apiKey.Substring(0, 6);
                string _s = "getInfo";
                string _json = this.C(_s);
                if (_json == "") { this.Text = ""; _json = this.C(_s); }
                JObject _js = null;
                try
                {
                    _js = JObject.Parse(_json);
                }
                catch { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("error " + _json); return; }

                if ((int)_js["success"] == 0)
                { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); apiKey = ""; apiSecret = ""; return; }

                if ((int)_js["return"]["rights"]["info"] == 0)
                { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); apiKey = ""; apiSecret = ""; return; }

                if ((int)_js["return"]["rights"]["trade"] == 0)
                { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); apiKey = ""; apiSecret = ""; return; }

                gridApiKeys.Rows[0].Cells[2].Value = "***";
                gridApiKeys.Rows[1].Cells[2].Value = "***";
                this.Y(_json);
                this.R();
                string _info = this.I();
                timerTrade.Enabled = true;
            }
            if (_sc == 3)
            {
                V();
                timerTrade.Enabled = false;
            }
        }

        private void TimerTrade_Tick(object sender, EventArgs e)
        {
            timerTrade.Enabled = false;
            this.unixTime = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            string _s = this.C("getInfo"); if (_s == "") { timerTrade.Enabled = true; return; }
            this.Y(_s);
            int _hm = 0;
            double _la = 0;
            bool parsed = double.TryParse(txtSafeFirst.Text, out _la);

            this.G();
            if (acq() == 1)
            {
                int fr = 0;
                while (fr < gridPrices.ColumnCount)
                    {
                    if (gridPrices.Rows[0].Cells[fr].Style.BackColor == Color.LightPink)
                    {
                        if (gridPrices.Rows[0].Cells[fr].Value != null)
                        {
                            if (gridPrices.Rows[0].Cells[fr].Value.ToString() != "sell")
                            {
                                int hp = 0;
                                while (hp < gridFunds.RowCount)
                                {
                                    if (gridFunds.Rows[hp].Cells[2].Value != null)
                                    {
                                        if (gridFunds.Rows[hp].Cells[2].Value.ToString() != "rur")
                                        {
                                            if (gridFunds.Rows[hp].Cells[2].Value.ToString() == firstCurrency)
                                            {
                                                if (Convert.ToDouble(gridFunds.Rows[hp].Cells[3].Value) > 0)
                                                {
                                                    double _lb = 0; bool ge = double.TryParse(gridFunds.Rows[hp].Cells[3].Value.ToString(), out _lb);
                                                    double _la2 = _lb - _la;
                                                    if (_la2 < 0) _la2 = 0;
                                                    if (firstCurrency != "btc" || !(_la2 < 0.0001))
                                                    {
                                                        double _lc = 0;
                                                        bool skip = false;
                                                        try {
                                                            double minAmount = (0.0001 / lastPrice);
                                                            if (minAmount < 0.0001) minAmount = 0.0001;
                                                            if(minAmount <= _la2)
                                                            {
                                                                _lc = Convert.ToDouble(txtSellLimit.Text);
                                                                if (_lc > 0 && _lc < 0.0001) _lc = 0.0001;

                                                                if (sellMode >= 1 && _lc > 0) skip = true;
                                                            }
                                                            else skip = true;
                                                        } catch { }
                                                        
                                                        if (!skip)
                                                        {
                                                            if (firstCurrency == "btc")
                                                            {
                                                                string _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", pair, gridPrices.Rows[0].Cells[fr].Value.ToString(), _la2.ToString("0.00000000"));
                                                                if(_lc > 0 && _lc < _la2) _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", pair, gridPrices.Rows[0].Cells[fr].Value.ToString(), _lc.ToString("0.00000000"));
                                                                _s = C(_jju);
                                                                Y(_s);
                                                                _hm = 1;
                                                            }
                                                            else if (firstCurrency == gridFunds.Rows[hp].Cells[2].Value.ToString())
                                                            {
                                                                if(0.0001 <= _la2)
                                                                {

                                                                    string _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", pair, gridPrices.Rows[0].Cells[fr].Value.ToString(), _la2.ToString());
                                                                    if (_lc > 0 && _lc < _la2) _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", pair, gridPrices.Rows[0].Cells[fr].Value.ToString(), _lc.ToString("0.00000000"));
                                                                    _s = C(_jju);
                                                                    Y(_s);
                                                                    _hm = 1;
                                                                }
                                                                
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        } 
                                    } 
                                    hp++;
                                }
                            }
                        }
                    }
                    fr++;
                }
                if (_hm == 0)
                {
                    double _la4 = -1; try { _la4 = Convert.ToDouble(txtMaxPrice.Text); } catch { }
                    if (_la4 == -1) { PlaceBuyOrder(); }
                    if (_la4 > 0 && _la4 > lastPrice) { PlaceBuyOrder(); }
                }
            }
            txtStatus.Text = aco();
            try {
                gridTotals.Rows[0].Cells[2].Value = lastPrice.ToString("0.00000000");
                gridTotals.Rows[0].Cells[3].Value = (Convert.ToDouble(gridTotals.Rows[0].Cells[0].Value) * lastPrice + Convert.ToDouble(gridTotals.Rows[0].Cells[1].Value)).ToString("0.00000000");
            } catch { }
           
            timerTrade.Enabled = true;
        }

        private void PlaceBuyOrder()
        {
            if (gridInfo.Rows[12].Cells[2].Value.ToString() == "0")
            {
                if (gridPrices.Rows[1].Cells[0].Style.BackColor != Color.LightGreen)
                {
                    double price = 0;
                    double buy = 0;
                    double wr_s = 0;
                    double wr_b = 0;
                    double our_btc = Convert.ToDouble(gridInfo.Rows[9].Cells[2].Value);
                    double max_btc = Convert.ToDouble(cmbMaxBtc.Text);
                    if (our_btc > max_btc)
                    {
                        this.Text = "";
                        return;
                    }
                    int col = 0;
                    while (col < gridPrices.ColumnCount)
                    {
                        if (gridPrices.Rows[1].Cells[col].Style.BackColor == Color.LightGreen)
                        {
                            price = Convert.ToDouble(gridPrices.Rows[1].Cells[col].Value);
                            break;
                        }
                        col++;
                    }
                    if (price == 0) return;
                    int depthCol = 0;
                    while (depthCol < gridDepth.ColumnCount)
                    {
                        if (gridDepth.Rows[0].Cells[depthCol].Style.BackColor == Color.Yellow)
                        {
                            buy = Convert.ToDouble(gridDepth.Rows[0].Cells[depthCol].Value);
                            wr_s = Convert.ToDouble(gridDepth.Rows[0].Cells[0].Value);
                            break;
                        }
                        depthCol++;
                    }
                    if (buy < wr_s) return;

                    if (maxBuyPrice < price)
                    {
                        maxBuyPrice = price; buyCounter = 10;
                    }

                    wr_b = Y(buy / price);
                    string _jju = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", pair, price.ToString("0.00000000"), wr_b.ToString("0.00000000"));
                    string _s = C(_jju);
                    Y(_s);
                }
            }
        }

        private void ApiKeysGrid_ClearSelection(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                gridApiKeys.ClearSelection();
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
                gridFunds.ClearSelection();
            }
            catch
            {

            }
        }

        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.') e.Handled = false;
            else if (e.KeyChar <= '/' || e.KeyChar >= ':')
                if (e.KeyChar != 8) e.Handled = true;
        }

        private void CancelLowestSellButton_Click(object sender, EventArgs e)
        {
            string _s = "";
            try
            {
                string _s1 = "SELECT TOP 1 [order_id] FROM [ord] WHERE [pair] = @pair AND [type] = 'sell' ORDER BY [price_rate] ASC;";
                command.CommandText = _s1;
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@pair", pair);
                _s = command.ExecuteScalar().ToString();
                command.Parameters.Clear();
                string _do = string.Format("CancelOrder&order_id={0}", _s);
                command.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                command.Parameters.AddWithValue("@order_id", Convert.ToInt64(_s));
                int fr = command.ExecuteNonQuery();
                command.Parameters.Clear();
                string _as = C(_do);
                Y(_as);
                H();
            }
            catch
            {

            }
        }

        private void CancelHighestSellButton_Click(object sender, EventArgs e)
        {
            string _s = "";
            try
            {
                string _s1 = "SELECT TOP 1 [order_id] FROM [ord] WHERE [pair] = @pair AND [type] = 'sell' ORDER BY [price_rate] DESC;";
                command.CommandText = _s1;
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@pair", pair);
                _s = command.ExecuteScalar().ToString();
                command.Parameters.Clear();
                string _do = string.Format("CancelOrder&order_id={0}", _s);
                command.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                command.Parameters.AddWithValue("@order_id", Convert.ToInt64(_s));
                int fr = command.ExecuteNonQuery();
                command.Parameters.Clear();
                string _as = C(_do);
                Y(_as);
                H();
            }
            catch
            {

            }
        }


    }
}
