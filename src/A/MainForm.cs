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

    public sealed partial class A : Form
    {
        private string q = "bot_1_";
        private string[] r = Environment.GetCommandLineArgs();
        private string s = Application.StartupPath;
        private string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private string u = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        public string v = "";
        private int w = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        private string message = "";
        private SqlCeConnection connection;
        private SqlCeCommand z;
        private SqlCeDataReader aa;
        private string ab = "";
        private string ac = "";
        private string apiExtra = "";

        public string ae = "";
        private string af = "";
        public string ag = "";

        public double ah;
        private string lastPricePair = "";
        public int ai;
        public int aj;
        private int counter1;
        private double value1;
        private double value2;
        private double value3;
        private double value4;
        private double ap;
        private double value6;
        private double value7;
        private double value8;
        private string text1 = "";
        private string text2 = "";
        private string av = "";
        private string aw = "";
        private int ax;
        private double ay;
        public string az = "yobit.net";
        private Random random = new Random();

        private System.ComponentModel.IContainer components;
        private Button button1;
        private DataGridView bd;
        private System.Windows.Forms.Timer be;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridView bi;
        private Label label1;
        private Label label2;
        private DataGridView bl;
        private DataGridView bm;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridView bq;
        private System.Windows.Forms.Timer timerTrade;
        private DataGridView bs;
        private DataGridView bt;
        private Label label3;
        private Label label4;
        private TextBox bw;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private Button button2;
        private Button button3;
        private TextBox ce;
        private Button button4;
        private Button button5;
        private TextBox ch;
        private Button button6;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel1;
        private TrackBar cl;
        private Label cm;
        private System.Windows.Forms.Timer timer1;
        private ToolTip toolTip1;
        private Button button7;
        private TextBox textBox2;
        private ComboBox cr;
        private System.Windows.Forms.Timer cs;
        private Button button8;
        private TextBox cu;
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
        private TextBox dm;
        private Panel panel2;
        private Label label12;
        private Label lblPrice;
        private TextBox txtMaxPrice;
        private Label label13;
        private TextBox dt;
        private Label label14;
        public DataGridView dv;
        private Panel panel3;
        private ComboBox dx;
        private ComboBox dy;
        private Label label15;
        private ComboBox ea;
        private ComboBox eb;
        private TextBox ec;
        private Label label16;
        private Label label17;
        private Label lblSellLimit;
        private Label label18;
        private Panel panel4;
        private Label label19;
        private ComboBox ej;
        private ComboBox ek;
        private Label label20;
        private Label label21;
        private Panel panel5;
        private Label label22;
        private System.Windows.Forms.Timer ep;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private DataGridView eu;
        private ComboBox ev;
        private Panel panel6;
        private ComboBox ex;
        private Button button19;
        public DataGridView ez;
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
        private TextBox gx;
        private Label label26;
        private ComboBox gz;
        private TextBox ha;
        private TextBox hb;
        private ComboBox hc;
        private Button button24;

        public A()
        {
            InitializeComponent();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        private void CancelOrderButton_Click(object sender, EventArgs e)
        {
            if (bt.Rows[0].Cells[4].Value == null) return;
            long by = Convert.ToInt64(bt.Rows[0].Cells[4].Value);
            string @do = string.Format("CancelOrder&order_id={0}", by);
            z.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
            z.Parameters.Clear();
            z.Parameters.AddWithValue("@order_id", by);
            int fr = z.ExecuteNonQuery();
            z.Parameters.Clear();
            string @as = C(@do);
            readData(@as);
            setord();
        }

        private void SelectPair(string newPair)
        {
            if (newPair == "") return;
            System.Windows.Forms.DialogResult _dr = MessageBox.Show("LTC donation  LExampleDonationAddress000000000000");
            bd.Rows[0].Cells[2].Value = newPair;
            string on = newPair;
            string[] separator = new string[1];
            separator[0] = "_";
            string[] or = on.Split(separator, StringSplitOptions.None);
            ae = newPair;
            af = or[0];
            ag = or[1];
            lblPrice.Text = "price " + af;
            lblSafeSecond.Text = "safe " + ag;
            lblSafeFirst.Text = "safe " + af;
            lblSellLimit.Text = "limit " + af;
            ez.Columns[0].HeaderText = af;
            ez.Columns[1].HeaderText = ag;
            try
            {
                bd.Rows[4].Cells[1].Value = "vol " + af;
                bd.Rows[5].Cells[1].Value = "vol " + ag;
            }
            catch
            {

            }

            string _saved = this.U(q + "pair", 1, newPair);
        }

        private void PairList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            dx.SelectedIndex = -1;
            eb.SelectedIndex = -1;
            dy.SelectedIndex = -1;
            if (bd.Rows[0].Cells[1].Value == null || ea.SelectedItem == null) return;
            this.SelectPair(ea.SelectedItem.ToString());
        }

        private void PairList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            dx.SelectedIndex = -1;
            ea.SelectedIndex = -1;
            dy.SelectedIndex = -1;
            if (bd.Rows[0].Cells[1].Value == null || eb.SelectedItem == null) return;
            this.SelectPair(eb.SelectedItem.ToString());
        }

        private void TimerRefresh_Tick(object sender, EventArgs e)
        {
            be.Enabled = false;
            this.w = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            this.C();
            this.K();
            be.Enabled = true;
            if ((GetKeyState(Keys.W) & 256) == 256) if ((GetKeyState(Keys.S) & 256) == 256) cr.Visible = true;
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
                    if (bl.Rows[_3].Cells[_2].Value != null)
                    {
                        ce.Text = bl.Rows[_3].Cells[_2].Value.ToString();
                    }
                }
            }
            this.C();
        }

        private void DepthGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                bi.SelectedCells[0].Selected = false;
            }
            catch
            {

            }
            int _2 = e.ColumnIndex; int _3 = e.RowIndex;
            int _sr = bi.ColumnCount; if (_3 < 0 || _2 < 0) return; for (int fr = 0; fr < _sr; fr++) bi.Rows[_3].Cells[fr].Style.BackColor = Color.White; bi.Rows[0].Cells[_2].Style.BackColor = Color.Yellow;
        }

        private void PricesGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                bl.SelectedCells[0].Selected = false;
            }
            catch
            {

            }
            int _2 = e.ColumnIndex; int _3 = e.RowIndex;
            int _sr = bl.ColumnCount; if (_3 < 0 || _2 < 0) return; for (int fr = 0; fr < _sr; fr++) bl.Rows[_3].Cells[fr].Style.BackColor = Color.White;
            if (_3 == 0) bl.Rows[_3].Cells[_2].Style.BackColor = Color.LightPink;
            if (_3 == 1) bl.Rows[_3].Cells[_2].Style.BackColor = Color.LightGreen;
        }

        private void HighlightSellPrice(int column)
        {
            int fr = 0;
            while (fr < bl.ColumnCount) { bl.Rows[0].Cells[fr].Style.BackColor = Color.White; fr++; }
            bl.Rows[0].Cells[column].Style.BackColor = Color.LightPink;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try { if (connection != null) { connection.Close(); connection.Dispose(); connection = null; } } catch { }
            try { if (connection != null) { connection.Close(); connection.Dispose(); connection = null; } } catch { }

            try {
                string _s1 = bw.Text;
                File.WriteAllText(string.Concat(v, "\\", q, "bloknot1.txt"), _s1);

                string _s2 = dt.Text;
                File.WriteAllText(string.Concat(v, "\\", q, "bloknot2.txt"), _s2);
            } catch { }
            
        }

        private void ApiKeysGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int _sc = e.RowIndex;
            if (_sc < 2) return;
            if (_sc == 2)
            {
                if (ab.Length == 0x20) if (ac.Length == 0x20) { bm.Rows[3].Cells[2].Value = ab.Substring(0, 6); this.loadActiveOrders(); timerTrade.Enabled = true; return; }
                if (bm.Rows[0].Cells[2].Value == null || bm.Rows[1].Cells[2].Value == null) { 
                    System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, наберите апи ключи с привелегиями инфо и трейдинг, не включайте привелегию на вывод!");
                    return; 
                }
                ab = bm.Rows[0].Cells[2].Value.ToString();
                ac = bm.Rows[1].Cells[2].Value.ToString();
                if (ab.Length != 0x20 || ac.Length != 0x20) { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, неправильные ключи"); ab = ""; ac = ""; return; }
                bm.Rows[3].Cells[2].Value = ab.Substring(0, 6);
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
                { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); ab = ""; ac = ""; return; }

                if ((int)_js["return"]["rights"]["info"] == 0)
                { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); ab = ""; ac = ""; return; }

                if ((int)_js["return"]["rights"]["trade"] == 0)
                { System.Windows.Forms.DialogResult _e1 = MessageBox.Show("Error api key, ключи не имеют привелегий info trade"); ab = ""; ac = ""; return; }

                bm.Rows[0].Cells[2].Value = "***";
                bm.Rows[1].Cells[2].Value = "***";
                this.readData(_json);
                this.loadActiveOrders();
                string _info = this.saveApi();
                timerTrade.Enabled = true;
            }
            if (_sc == 3)
            {
                loadApi();
                timerTrade.Enabled = false;
            }
        }

        private void TimerTrade_Tick(object sender, EventArgs e)
        {
            timerTrade.Enabled = false;
            this.w = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            string _s = this.C("getInfo"); if (_s == "") { timerTrade.Enabled = true; return; }
            this.readData(_s);
            int _hm = 0;
            double _la = 0;
            bool parsed = double.TryParse(txtSafeFirst.Text, out _la);

            this.runScript();
            if (loadActiveOrders() == 1)
            {
                int fr = 0;
                while (fr < bl.ColumnCount)
                    {
                    if (bl.Rows[0].Cells[fr].Style.BackColor == Color.LightPink)
                    {
                        if (bl.Rows[0].Cells[fr].Value != null)
                        {
                            if (bl.Rows[0].Cells[fr].Value.ToString() != "sell")
                            {
                                int hp = 0;
                                while (hp < bq.RowCount)
                                {
                                    if (bq.Rows[hp].Cells[2].Value != null)
                                    {
                                        if (bq.Rows[hp].Cells[2].Value.ToString() != "rur")
                                        {
                                            if (bq.Rows[hp].Cells[2].Value.ToString() == af)
                                            {
                                                if (Convert.ToDouble(bq.Rows[hp].Cells[3].Value) > 0)
                                                {
                                                    double _lb = 0; bool ge = double.TryParse(bq.Rows[hp].Cells[3].Value.ToString(), out _lb);
                                                    double _la2 = _lb - _la;
                                                    if (_la2 < 0) _la2 = 0;
                                                    if (af != "btc" || !(_la2 < 0.0001))
                                                    {
                                                        double _lc = 0;
                                                        bool skip = false;
                                                        try {
                                                            double minAmount = (0.0001 / ah);
                                                            if (minAmount < 0.0001) minAmount = 0.0001;
                                                            if(minAmount <= _la2)
                                                            {
                                                                _lc = Convert.ToDouble(ec.Text);
                                                                if (_lc > 0 && _lc < 0.0001) _lc = 0.0001;

                                                                if (ai >= 1 && _lc > 0) skip = true;
                                                            }
                                                            else skip = true;
                                                        } catch { }
                                                        
                                                        if (!skip)
                                                        {
                                                            if (af == "btc")
                                                            {
                                                                string _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", ae, bl.Rows[0].Cells[fr].Value.ToString(), _la2.ToString("0.00000000"));
                                                                if(_lc > 0 && _lc < _la2) _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", ae, bl.Rows[0].Cells[fr].Value.ToString(), _lc.ToString("0.00000000"));
                                                                _s = C(_jju);
                                                                readData(_s);
                                                                _hm = 1;
                                                            }
                                                            else if (af == bq.Rows[hp].Cells[2].Value.ToString())
                                                            {
                                                                if(0.0001 <= _la2)
                                                                {

                                                                    string _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", ae, bl.Rows[0].Cells[fr].Value.ToString(), _la2.ToString("0.00000000"));
                                                                    if (_lc > 0 && _lc < _la2) _jju = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", ae, bl.Rows[0].Cells[fr].Value.ToString(), _lc.ToString("0.00000000"));
                                                                    _s = C(_jju);
                                                                    readData(_s);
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
                    if (_la4 > 0 && _la4 > ah) { PlaceBuyOrder(); }
                }
            }
            cu.Text = aco();
            try {
                ez.Rows[0].Cells[2].Value = ah.ToString("0.00000000");
                ez.Rows[0].Cells[3].Value = (Convert.ToDouble(ez.Rows[0].Cells[0].Value) * ah + Convert.ToDouble(ez.Rows[0].Cells[1].Value)).ToString("0.00000000");
            } catch { }
           
            timerTrade.Enabled = true;
        }

        private void PlaceBuyOrder()
        {
            if (bd.Rows[12].Cells[2].Value.ToString() == "0")
            {
                if (bl.Rows[1].Cells[0].Style.BackColor != Color.LightGreen)
                {
                    double price = 0;
                    double buy = 0;
                    double wr_s = 0;
                    double wr_b = 0;
                    double our_btc = Convert.ToDouble(bd.Rows[9].Cells[2].Value);
                    double max_btc = Convert.ToDouble(cr.Text);
                    if (our_btc > max_btc)
                    {
                        this.Text = "";
                        return;
                    }
                    int col = 0;
                    while (col < bl.ColumnCount)
                    {
                        if (bl.Rows[1].Cells[col].Style.BackColor == Color.LightGreen)
                        {
                            price = Convert.ToDouble(bl.Rows[1].Cells[col].Value);
                            break;
                        }
                        col++;
                    }
                    if (price == 0) return;
                    int depthCol = 0;
                    while (depthCol < bi.ColumnCount)
                    {
                        if (bi.Rows[0].Cells[depthCol].Style.BackColor == Color.Yellow)
                        {
                            buy = Convert.ToDouble(bi.Rows[0].Cells[depthCol].Value);
                            wr_s = Convert.ToDouble(bi.Rows[0].Cells[0].Value);
                            break;
                        }
                        depthCol++;
                    }
                    if (buy < wr_s) return;

                    if (ay < price)
                    {
                        ay = price; ax = 10;
                    }

                    wr_b = Y(buy / price);
                    string _jju = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", ae, price.ToString("0.00000000"), wr_b.ToString("0.00000000"));
                    string _s = C(_jju);
                    readData(_s);
                }
            }
        }

        private void ApiKeysGrid_ClearSelection(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                bm.ClearSelection();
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
                bq.ClearSelection();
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
                z.CommandText = _s1;
                z.Parameters.Clear();
                z.Parameters.AddWithValue("@pair", ae);
                _s = z.ExecuteScalar().ToString();
                z.Parameters.Clear();
                string _do = string.Format("CancelOrder&order_id={0}", _s);
                z.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                z.Parameters.AddWithValue("@order_id", Convert.ToInt64(_s));
                int fr = z.ExecuteNonQuery();
                z.Parameters.Clear();
                string _as = C(_do);
                readData(_as);
                setord();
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
                z.CommandText = _s1;
                z.Parameters.Clear();
                z.Parameters.AddWithValue("@pair", ae);
                _s = z.ExecuteScalar().ToString();
                z.Parameters.Clear();
                string _do = string.Format("CancelOrder&order_id={0}", _s);
                z.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                z.Parameters.AddWithValue("@order_id", Convert.ToInt64(_s));
                int fr = z.ExecuteNonQuery();
                z.Parameters.Clear();
                string _as = C(_do);
                readData(_as);
                setord();
            }
            catch
            {

            }
        }


    }
}
