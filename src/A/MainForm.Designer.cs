using System;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
    public sealed partial class MainForm : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem chartMenu;
        private ToolStripMenuItem orderBookMenu;
        private ToolStripMenuItem tradeHistoryMenu;
        private ToolStripMenuItem telegramMenu;
        private LinkLabel markdown4;
        private LinkLabel markdown5;
        private LinkLabel markdown6;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // The grids that the load code writes by row index get their blank last row as a real row:
        // Mono keeps no value written into a grid's new row.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            menuStrip1 = new MenuStrip();
            chartMenu = new ToolStripMenuItem();
            orderBookMenu = new ToolStripMenuItem();
            tradeHistoryMenu = new ToolStripMenuItem();
            telegramMenu = new ToolStripMenuItem();
            gridMarket = new DataGridView();
            column1 = new DataGridViewTextBoxColumn();
            column2 = new DataGridViewTextBoxColumn();
            column3 = new DataGridViewTextBoxColumn();
            gridKeys = new DataGridView();
            column4 = new DataGridViewTextBoxColumn();
            column5 = new DataGridViewTextBoxColumn();
            column6 = new DataGridViewTextBoxColumn();
            gridBalances = new DataGridView();
            column7 = new DataGridViewTextBoxColumn();
            column8 = new DataGridViewTextBoxColumn();
            column9 = new DataGridViewTextBoxColumn();
            column10 = new DataGridViewTextBoxColumn();
            gridSummary = new DataGridView();
            column11 = new DataGridViewTextBoxColumn();
            column12 = new DataGridViewTextBoxColumn();
            column13 = new DataGridViewTextBoxColumn();
            column14 = new DataGridViewTextBoxColumn();
            gridDeposit = new DataGridView();
            column15 = new DataGridViewTextBoxColumn();
            column16 = new DataGridViewTextBoxColumn();
            column17 = new DataGridViewTextBoxColumn();
            column18 = new DataGridViewTextBoxColumn();
            column19 = new DataGridViewTextBoxColumn();
            column20 = new DataGridViewTextBoxColumn();
            column21 = new DataGridViewTextBoxColumn();
            column22 = new DataGridViewTextBoxColumn();
            column23 = new DataGridViewTextBoxColumn();
            gridRates = new DataGridView();
            column24 = new DataGridViewTextBoxColumn();
            column25 = new DataGridViewTextBoxColumn();
            column26 = new DataGridViewTextBoxColumn();
            column27 = new DataGridViewTextBoxColumn();
            column28 = new DataGridViewTextBoxColumn();
            column29 = new DataGridViewTextBoxColumn();
            column30 = new DataGridViewTextBoxColumn();
            column31 = new DataGridViewTextBoxColumn();
            column32 = new DataGridViewTextBoxColumn();
            gridSellOrders = new DataGridView();
            column33 = new DataGridViewTextBoxColumn();
            column34 = new DataGridViewTextBoxColumn();
            column35 = new DataGridViewTextBoxColumn();
            column36 = new DataGridViewTextBoxColumn();
            column37 = new DataGridViewTextBoxColumn();
            column38 = new DataGridViewTextBoxColumn();
            gridBuyOrders = new DataGridView();
            column39 = new DataGridViewTextBoxColumn();
            column40 = new DataGridViewTextBoxColumn();
            column41 = new DataGridViewTextBoxColumn();
            column42 = new DataGridViewTextBoxColumn();
            column43 = new DataGridViewTextBoxColumn();
            column44 = new DataGridViewTextBoxColumn();
            gridCompare = new DataGridView();
            column45 = new DataGridViewTextBoxColumn();
            column46 = new DataGridViewTextBoxColumn();
            column47 = new DataGridViewTextBoxColumn();
            column48 = new DataGridViewTextBoxColumn();
            gridDepositAddresses = new DataGridView();
            column49 = new DataGridViewTextBoxColumn();
            column50 = new DataGridViewTextBoxColumn();
            button1 = new Button();
            button2 = new Button();
            button12 = new Button();
            button11 = new Button();
            button13 = new Button();
            button14 = new Button();
            button16 = new Button();
            button17 = new Button();
            button15 = new Button();
            button7 = new Button();
            button8 = new Button();
            button5 = new Button();
            button9 = new Button();
            button10 = new Button();
            button3 = new Button();
            button6 = new Button();
            button4 = new Button();
            markdown4 = new LinkLabel();
            markdown5 = new LinkLabel();
            markdown6 = new LinkLabel();
            txtBuyRate = new TextBox();
            txtAveragePrice = new TextBox();
            txtStatusLine = new TextBox();
            txtVersion = new TextBox();
            txtSafeFirst = new TextBox();
            txtSafeSecond = new TextBox();
            txtSellLimitAmount = new TextBox();
            txtMaxPrice = new TextBox();
            txtScript = new TextBox();
            txtNotes = new TextBox();
            txtConsole = new TextBox();
            txtScriptError = new TextBox();
            lblSafeFirst = new Label();
            lblSafeSecond = new Label();
            lblSellLimit = new Label();
            lblPrice = new Label();
            label19 = new Label();
            label20 = new Label();
            lblPercent = new Label();
            cmbUsdPairs = new ComboBox();
            cmbBtcPairs = new ComboBox();
            cmbRurPairs = new ComboBox();
            cmbOtherPairs = new ComboBox();
            comboBox6 = new ComboBox();
            comboBox8 = new ComboBox();
            comboBox9 = new ComboBox();
            cmbRateHeader = new ComboBox();
            cmbMaxMove = new ComboBox();
            cmbCancelBuysAfter = new ComboBox();
            cmbCancelSellsAfter = new ComboBox();
            trackBarPercent = new TrackBar();
            timerMarket = new System.Windows.Forms.Timer(components);
            timerTrade = new System.Windows.Forms.Timer(components);
            timer1 = new System.Windows.Forms.Timer(components);
            timerCancelBuys = new System.Windows.Forms.Timer(components);
            timerCancelSells = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)(gridMarket)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridBalances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridDeposit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridRates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridSellOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridBuyOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridDepositAddresses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(trackBarPercent)).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[] { chartMenu, orderBookMenu, tradeHistoryMenu, telegramMenu });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1270, 24);
            chartMenu.Name = "chartMenu";
            chartMenu.Text = "График";
            chartMenu.Click += new EventHandler(chartMenu_Click);
            orderBookMenu.Name = "orderBookMenu";
            orderBookMenu.Text = "Order book";
            orderBookMenu.Click += new EventHandler(orderBookMenu_Click);
            tradeHistoryMenu.Name = "tradeHistoryMenu";
            tradeHistoryMenu.Text = "Trade history";
            tradeHistoryMenu.Click += new EventHandler(tradeHistoryMenu_Click);
            telegramMenu.Name = "telegramMenu";
            telegramMenu.Text = "telegram";
            telegramMenu.Click += new EventHandler(telegramMenu_Click);
            //
            // gridMarket
            //
            column1.HeaderText = "#";
            column1.Width = 25;
            column2.HeaderText = "";
            column2.Width = 90;
            column3.HeaderText = "";
            column3.Width = 155;
            gridMarket.Columns.AddRange(new DataGridViewColumn[] { column1, column2, column3 });
            gridMarket.AllowUserToAddRows = false;
            gridMarket.Rows.Add();
            gridMarket.Location = new Point(5, 28);
            gridMarket.Name = "gridMarket";
            gridMarket.RowHeadersVisible = false;
            gridMarket.RowTemplate.Height = 18;
            gridMarket.ColumnHeadersHeight = 20;
            gridMarket.Size = new Size(290, 280);
            gridMarket.CellMouseEnter += new DataGridViewCellEventHandler(RefreshOnCell1);
            //
            // gridKeys
            //
            column4.HeaderText = "#";
            column4.Width = 25;
            column5.HeaderText = "";
            column5.Width = 70;
            column6.HeaderText = "";
            column6.Width = 250;
            gridKeys.Columns.AddRange(new DataGridViewColumn[] { column4, column5, column6 });
            gridKeys.AllowUserToAddRows = false;
            gridKeys.Rows.Add();
            gridKeys.Location = new Point(300, 28);
            gridKeys.Name = "gridKeys";
            gridKeys.RowHeadersVisible = false;
            gridKeys.RowTemplate.Height = 18;
            gridKeys.ColumnHeadersHeight = 20;
            gridKeys.Size = new Size(360, 112);
            gridKeys.CellClick += new DataGridViewCellEventHandler(ApiKeysGrid_CellClick);
            gridKeys.CellLeave += new DataGridViewCellEventHandler(ApiKeysGrid_ClearSelection);
            //
            // gridBalances
            //
            column7.HeaderText = "all";
            column7.Width = 80;
            column8.HeaderText = "";
            column8.Width = 80;
            column9.HeaderText = "free";
            column9.Width = 80;
            column10.HeaderText = "";
            column10.Width = 80;
            gridBalances.Columns.AddRange(new DataGridViewColumn[] { column7, column8, column9, column10 });
            gridBalances.AllowUserToAddRows = false;
            gridBalances.Rows.Add();
            gridBalances.Location = new Point(300, 145);
            gridBalances.Name = "gridBalances";
            gridBalances.RowHeadersVisible = false;
            gridBalances.RowTemplate.Height = 18;
            gridBalances.ColumnHeadersHeight = 20;
            gridBalances.Size = new Size(360, 250);
            gridBalances.CellEnter += new DataGridViewCellEventHandler(FundsGrid_ClearSelection);
            //
            // gridSummary
            //
            column11.HeaderText = "";
            column11.Width = 90;
            column12.HeaderText = "";
            column12.Width = 90;
            column13.HeaderText = "price";
            column13.Width = 100;
            column14.HeaderText = "total";
            column14.Width = 100;
            gridSummary.Columns.AddRange(new DataGridViewColumn[] { column11, column12, column13, column14 });
            gridSummary.AllowUserToAddRows = false;
            gridSummary.Rows.Add();
            gridSummary.Location = new Point(665, 28);
            gridSummary.Name = "gridSummary";
            gridSummary.RowHeadersVisible = false;
            gridSummary.RowTemplate.Height = 18;
            gridSummary.ColumnHeadersHeight = 20;
            gridSummary.Size = new Size(400, 80);
            //
            // gridDeposit
            //
            column15.HeaderText = "0.0001";
            column15.Width = 94;
            column16.HeaderText = "1%";
            column16.Width = 94;
            column17.HeaderText = "2%";
            column17.Width = 94;
            column18.HeaderText = "4%";
            column18.Width = 94;
            column19.HeaderText = "8%";
            column19.Width = 94;
            column20.HeaderText = "16%";
            column20.Width = 94;
            column21.HeaderText = "25%";
            column21.Width = 94;
            column22.HeaderText = "50%";
            column22.Width = 94;
            column23.HeaderText = "100%";
            column23.Width = 94;
            gridDeposit.Columns.AddRange(new DataGridViewColumn[] { column15, column16, column17, column18, column19, column20, column21, column22, column23 });
            gridDeposit.AllowUserToAddRows = false;
            gridDeposit.Rows.Add();
            gridDeposit.Location = new Point(5, 400);
            gridDeposit.Name = "gridDeposit";
            gridDeposit.RowHeadersVisible = false;
            gridDeposit.RowTemplate.Height = 18;
            gridDeposit.ColumnHeadersHeight = 20;
            gridDeposit.Size = new Size(860, 42);
            gridDeposit.CellClick += new DataGridViewCellEventHandler(DepositGrid_CellClick);
            gridDeposit.CellMouseEnter += new DataGridViewCellEventHandler(RefreshOnCell2);
            //
            // gridRates
            //
            column24.HeaderText = "";
            column24.Width = 94;
            column25.HeaderText = "1";
            column25.Width = 94;
            column26.HeaderText = "2";
            column26.Width = 94;
            column27.HeaderText = "3";
            column27.Width = 94;
            column28.HeaderText = "4";
            column28.Width = 94;
            column29.HeaderText = "5";
            column29.Width = 94;
            column30.HeaderText = "6";
            column30.Width = 94;
            column31.HeaderText = "7";
            column31.Width = 94;
            column32.HeaderText = "8";
            column32.Width = 94;
            gridRates.Columns.AddRange(new DataGridViewColumn[] { column24, column25, column26, column27, column28, column29, column30, column31, column32 });
            gridRates.AllowUserToAddRows = false;
            gridRates.Rows.Add();
            gridRates.Location = new Point(5, 447);
            gridRates.Name = "gridRates";
            gridRates.RowHeadersVisible = false;
            gridRates.RowTemplate.Height = 18;
            gridRates.ColumnHeadersHeight = 20;
            gridRates.Size = new Size(860, 78);
            gridRates.CellClick += new DataGridViewCellEventHandler(PricesGrid_CellClick);
            gridRates.CellMouseEnter += new DataGridViewCellEventHandler(PricesGrid_CellMouseEnter);
            gridRates.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(gridRates_CellToolTipTextNeeded);
            //
            // gridSellOrders
            //
            column33.HeaderText = "sell price";
            column33.Width = 75;
            column34.HeaderText = "amount";
            column34.Width = 75;
            column35.HeaderText = "total";
            column35.Width = 75;
            column36.HeaderText = "date";
            column36.Width = 80;
            column37.HeaderText = "order id";
            column37.Width = 60;
            column38.HeaderText = "time";
            column38.Width = 50;
            gridSellOrders.Columns.AddRange(new DataGridViewColumn[] { column33, column34, column35, column36, column37, column38 });
            gridSellOrders.Location = new Point(5, 530);
            gridSellOrders.Name = "gridSellOrders";
            gridSellOrders.RowHeadersVisible = false;
            gridSellOrders.RowTemplate.Height = 18;
            gridSellOrders.ColumnHeadersHeight = 20;
            gridSellOrders.Size = new Size(425, 130);
            gridSellOrders.CellContentClick += new DataGridViewCellEventHandler(EmptyCellHandler);
            //
            // gridBuyOrders
            //
            column39.HeaderText = "buy price";
            column39.Width = 75;
            column40.HeaderText = "amount";
            column40.Width = 75;
            column41.HeaderText = "total";
            column41.Width = 75;
            column42.HeaderText = "date";
            column42.Width = 80;
            column43.HeaderText = "order id";
            column43.Width = 60;
            column44.HeaderText = "time";
            column44.Width = 50;
            gridBuyOrders.Columns.AddRange(new DataGridViewColumn[] { column39, column40, column41, column42, column43, column44 });
            gridBuyOrders.Location = new Point(435, 530);
            gridBuyOrders.Name = "gridBuyOrders";
            gridBuyOrders.RowHeadersVisible = false;
            gridBuyOrders.RowTemplate.Height = 18;
            gridBuyOrders.ColumnHeadersHeight = 20;
            gridBuyOrders.Size = new Size(425, 130);
            gridBuyOrders.CellContentClick += new DataGridViewCellEventHandler(nothing1);
            //
            // gridCompare
            //
            column45.HeaderText = "#";
            column45.Width = 25;
            column46.HeaderText = "exchange";
            column46.Width = 75;
            column47.HeaderText = "price";
            column47.Width = 130;
            column48.HeaderText = "%";
            column48.Width = 60;
            gridCompare.Columns.AddRange(new DataGridViewColumn[] { column45, column46, column47, column48 });
            gridCompare.AllowUserToAddRows = false;
            gridCompare.Rows.Add();
            gridCompare.Location = new Point(870, 505);
            gridCompare.Name = "gridCompare";
            gridCompare.RowHeadersVisible = false;
            gridCompare.RowTemplate.Height = 18;
            gridCompare.ColumnHeadersHeight = 20;
            gridCompare.Size = new Size(395, 182);
            gridCompare.CellContentClick += new DataGridViewCellEventHandler(gridCompare_CellContentClick);
            //
            // gridDepositAddresses
            //
            column49.HeaderText = "coin";
            column49.Width = 50;
            column50.HeaderText = "deposit address";
            column50.Width = 320;
            gridDepositAddresses.Columns.AddRange(new DataGridViewColumn[] { column49, column50 });
            gridDepositAddresses.AllowUserToAddRows = false;
            gridDepositAddresses.Rows.Add();
            gridDepositAddresses.Location = new Point(665, 112);
            gridDepositAddresses.Name = "gridDepositAddresses";
            gridDepositAddresses.RowHeadersVisible = false;
            gridDepositAddresses.RowTemplate.Height = 18;
            gridDepositAddresses.ColumnHeadersHeight = 20;
            gridDepositAddresses.Size = new Size(400, 185);
            gridDepositAddresses.CellClick += new DataGridViewCellEventHandler(gridDepositAddresses_CellClick);
            //
            // button1
            //
            button1.Location = new Point(975, 399);
            button1.Name = "button1";
            button1.Size = new Size(70, 23);
            button1.Text = "buy";
            button1.Click += new EventHandler(BuyButton_Click);
            //
            // button2
            //
            button2.Location = new Point(975, 424);
            button2.Name = "button2";
            button2.Size = new Size(70, 23);
            button2.Text = "average";
            button2.Click += new EventHandler(AveragePrice_Click);
            //
            // button12
            //
            button12.Location = new Point(1050, 424);
            button12.Name = "button12";
            button12.Size = new Size(70, 23);
            button12.Text = "sell all";
            button12.Click += new EventHandler(SellAllButton_Click);
            //
            // button11
            //
            button11.Location = new Point(870, 452);
            button11.Name = "button11";
            button11.Size = new Size(55, 23);
            button11.Text = "1 > 4";
            button11.Click += new EventHandler(button11_Click);
            //
            // button13
            //
            button13.Location = new Point(1070, 55);
            button13.Name = "button13";
            button13.Size = new Size(90, 23);
            button13.Text = "folder";
            button13.Click += new EventHandler(OpenFolder_Click);
            //
            // button14
            //
            button14.Location = new Point(1165, 55);
            button14.Name = "button14";
            button14.Size = new Size(95, 23);
            button14.Text = "reset colors";
            button14.Click += new EventHandler(ResetColors_Click);
            //
            // button16
            //
            button16.Location = new Point(5, 663);
            button16.Name = "button16";
            button16.Size = new Size(140, 23);
            button16.Text = "cancel lowest sell";
            button16.Click += new EventHandler(CancelLowestSellButton_Click);
            //
            // button17
            //
            button17.Location = new Point(150, 663);
            button17.Name = "button17";
            button17.Size = new Size(140, 23);
            button17.Text = "cancel highest sell";
            button17.Click += new EventHandler(CancelHighestSellButton_Click);
            //
            // button15
            //
            button15.Location = new Point(435, 663);
            button15.Name = "button15";
            button15.Size = new Size(140, 23);
            button15.Text = "cancel top buy";
            button15.Click += new EventHandler(CancelOrderButton_Click);
            //
            // button7
            //
            button7.Location = new Point(870, 690);
            button7.Name = "button7";
            button7.Size = new Size(95, 23);
            button7.Text = "bittrex";
            button7.Click += new EventHandler(ComparePrice_Click);
            //
            // button8
            //
            button8.Location = new Point(967, 690);
            button8.Name = "button8";
            button8.Size = new Size(95, 23);
            button8.Text = "poloniex";
            button8.Click += new EventHandler(button8_Click);
            //
            // button5
            //
            button5.Location = new Point(1064, 690);
            button5.Name = "button5";
            button5.Size = new Size(95, 23);
            button5.Text = "hitbtc";
            button5.Click += new EventHandler(button5_Click);
            //
            // button9
            //
            button9.Location = new Point(1161, 690);
            button9.Name = "button9";
            button9.Size = new Size(95, 23);
            button9.Text = "livecoin";
            button9.Click += new EventHandler(button9_Click);
            //
            // button10
            //
            button10.Location = new Point(870, 716);
            button10.Name = "button10";
            button10.Size = new Size(95, 23);
            button10.Text = "exmo";
            button10.Click += new EventHandler(button10_Click);
            //
            // button3
            //
            button3.Location = new Point(967, 716);
            button3.Name = "button3";
            button3.Size = new Size(95, 23);
            button3.Text = "cryptopia";
            button3.Click += new EventHandler(button3_Click);
            //
            // button6
            //
            button6.Location = new Point(1064, 716);
            button6.Name = "button6";
            button6.Size = new Size(95, 23);
            button6.Text = "wex";
            button6.Click += new EventHandler(button6_Click);
            //
            // button4
            //
            button4.Location = new Point(1161, 716);
            button4.Name = "button4";
            button4.Size = new Size(95, 23);
            button4.Text = "c-cex";
            button4.Click += new EventHandler(button4_Click);
            //
            // markdown4
            //
            markdown4.AutoSize = true;
            markdown4.Location = new Point(935, 456);
            markdown4.Name = "markdown4";
            markdown4.Text = "2 > 5";
            markdown4.LinkClicked += new LinkLabelLinkClickedEventHandler(markdown4_LinkClicked);
            //
            // markdown5
            //
            markdown5.AutoSize = true;
            markdown5.Location = new Point(980, 456);
            markdown5.Name = "markdown5";
            markdown5.Text = "2 > 6";
            markdown5.LinkClicked += new LinkLabelLinkClickedEventHandler(markdown5_LinkClicked);
            //
            // markdown6
            //
            markdown6.AutoSize = true;
            markdown6.Location = new Point(1025, 456);
            markdown6.Name = "markdown6";
            markdown6.Text = "3 > 8";
            markdown6.LinkClicked += new LinkLabelLinkClickedEventHandler(markdown6_LinkClicked);
            //
            // txtBuyRate
            //
            txtBuyRate.Location = new Point(870, 400);
            txtBuyRate.Name = "txtBuyRate";
            txtBuyRate.Size = new Size(100, 20);
            txtBuyRate.KeyPress += new KeyPressEventHandler(PriceTextBox_KeyPress);
            //
            // txtAveragePrice
            //
            txtAveragePrice.Location = new Point(870, 425);
            txtAveragePrice.Name = "txtAveragePrice";
            txtAveragePrice.Size = new Size(100, 20);
            txtAveragePrice.KeyPress += new KeyPressEventHandler(txtAveragePrice_KeyPress);
            //
            // txtStatusLine
            //
            txtStatusLine.Location = new Point(870, 480);
            txtStatusLine.Name = "txtStatusLine";
            txtStatusLine.Size = new Size(390, 20);
            txtStatusLine.KeyPress += new KeyPressEventHandler(txtStatusLine_KeyPress);
            txtStatusLine.Validating += new System.ComponentModel.CancelEventHandler(txtStatusLine_Validating);
            //
            // txtVersion
            //
            txtVersion.Location = new Point(1070, 28);
            txtVersion.Name = "txtVersion";
            txtVersion.Size = new Size(190, 20);
            txtVersion.TextChanged += new EventHandler(nothing2);
            //
            // txtSafeFirst
            //
            txtSafeFirst.Location = new Point(1165, 152);
            txtSafeFirst.Name = "txtSafeFirst";
            txtSafeFirst.Size = new Size(95, 20);
            txtSafeFirst.KeyPress += new KeyPressEventHandler(NumericTextBox_KeyPress);
            //
            // txtSafeSecond
            //
            txtSafeSecond.Location = new Point(1165, 177);
            txtSafeSecond.Name = "txtSafeSecond";
            txtSafeSecond.Size = new Size(95, 20);
            txtSafeSecond.KeyPress += new KeyPressEventHandler(AmountTextBox_KeyPress);
            //
            // txtSellLimitAmount
            //
            txtSellLimitAmount.Location = new Point(1165, 202);
            txtSellLimitAmount.Name = "txtSellLimitAmount";
            txtSellLimitAmount.Size = new Size(95, 20);
            txtSellLimitAmount.KeyPress += new KeyPressEventHandler(txtSellLimitAmount_KeyPress);
            txtSellLimitAmount.Leave += new EventHandler(txtSellLimitAmount_Leave);
            //
            // txtMaxPrice
            //
            txtMaxPrice.Location = new Point(1165, 227);
            txtMaxPrice.Name = "txtMaxPrice";
            txtMaxPrice.Size = new Size(95, 20);
            txtMaxPrice.KeyPress += new KeyPressEventHandler(txtMaxPrice_KeyPress);
            //
            // txtScript
            //
            txtScript.Location = new Point(5, 690);
            txtScript.Multiline = true;
            txtScript.ScrollBars = ScrollBars.Vertical;
            txtScript.Name = "txtScript";
            txtScript.Size = new Size(300, 75);
            //
            // txtNotes
            //
            txtNotes.Location = new Point(310, 690);
            txtNotes.Multiline = true;
            txtNotes.ScrollBars = ScrollBars.Vertical;
            txtNotes.Name = "txtNotes";
            txtNotes.Size = new Size(250, 75);
            //
            // txtConsole
            //
            txtConsole.Location = new Point(565, 690);
            txtConsole.Multiline = true;
            txtConsole.ScrollBars = ScrollBars.Vertical;
            txtConsole.Name = "txtConsole";
            txtConsole.Size = new Size(300, 50);
            txtConsole.MouseClick += new MouseEventHandler(txtConsole_MouseClick);
            //
            // txtScriptError
            //
            txtScriptError.Location = new Point(565, 745);
            txtScriptError.Name = "txtScriptError";
            txtScriptError.Size = new Size(300, 20);
            //
            // lblSafeFirst
            //
            lblSafeFirst.AutoSize = true;
            lblSafeFirst.Location = new Point(1070, 155);
            lblSafeFirst.Name = "lblSafeFirst";
            lblSafeFirst.Text = "safe";
            //
            // lblSafeSecond
            //
            lblSafeSecond.AutoSize = true;
            lblSafeSecond.Location = new Point(1070, 180);
            lblSafeSecond.Name = "lblSafeSecond";
            lblSafeSecond.Text = "safe";
            //
            // lblSellLimit
            //
            lblSellLimit.AutoSize = true;
            lblSellLimit.Location = new Point(1070, 205);
            lblSellLimit.Name = "lblSellLimit";
            lblSellLimit.Text = "limit";
            //
            // lblPrice
            //
            lblPrice.AutoSize = true;
            lblPrice.Location = new Point(1070, 230);
            lblPrice.Name = "lblPrice";
            lblPrice.Text = "price";
            //
            // label19
            //
            label19.AutoSize = true;
            label19.Location = new Point(1070, 255);
            label19.Name = "label19";
            label19.Text = "cancel buy after";
            //
            // label20
            //
            label20.AutoSize = true;
            label20.Location = new Point(1070, 280);
            label20.Name = "label20";
            label20.Text = "cancel sell after";
            //
            // lblPercent
            //
            lblPercent.AutoSize = true;
            lblPercent.Location = new Point(1070, 130);
            lblPercent.Name = "lblPercent";
            lblPercent.Text = "0.5 %";
            //
            // cmbUsdPairs
            //
            cmbUsdPairs.Location = new Point(5, 312);
            cmbUsdPairs.Name = "cmbUsdPairs";
            cmbUsdPairs.Size = new Size(95, 21);
            cmbUsdPairs.SelectedIndexChanged += new EventHandler(cmbUsdPairs_SelectedIndexChanged);
            //
            // cmbBtcPairs
            //
            cmbBtcPairs.Location = new Point(100, 312);
            cmbBtcPairs.Name = "cmbBtcPairs";
            cmbBtcPairs.Size = new Size(95, 21);
            cmbBtcPairs.SelectedIndexChanged += new EventHandler(cmbBtcPairs_SelectedIndexChanged);
            //
            // cmbRurPairs
            //
            cmbRurPairs.Location = new Point(195, 312);
            cmbRurPairs.Name = "cmbRurPairs";
            cmbRurPairs.Size = new Size(95, 21);
            cmbRurPairs.SelectedIndexChanged += new EventHandler(cmbRurPairs_SelectedIndexChanged);
            //
            // cmbOtherPairs
            //
            cmbOtherPairs.Location = new Point(5, 338);
            cmbOtherPairs.Name = "cmbOtherPairs";
            cmbOtherPairs.Size = new Size(95, 21);
            cmbOtherPairs.SelectedIndexChanged += new EventHandler(cmbOtherPairs_SelectedIndexChanged);
            //
            // comboBox6
            //
            comboBox6.Location = new Point(100, 338);
            comboBox6.Name = "comboBox6";
            comboBox6.Size = new Size(95, 21);
            //
            // comboBox8
            //
            comboBox8.Location = new Point(195, 338);
            comboBox8.Name = "comboBox8";
            comboBox8.Size = new Size(95, 21);
            //
            // comboBox9
            //
            comboBox9.Location = new Point(5, 364);
            comboBox9.Name = "comboBox9";
            comboBox9.Size = new Size(95, 21);
            //
            // cmbRateHeader
            //
            cmbRateHeader.Location = new Point(100, 364);
            cmbRateHeader.Name = "cmbRateHeader";
            cmbRateHeader.Size = new Size(95, 21);
            cmbRateHeader.TextChanged += new EventHandler(cmbRateHeader_TextChanged);
            //
            // cmbMaxMove
            //
            cmbMaxMove.Items.AddRange(new object[] { "1", "2", "3", "5", "10", "100" });
            cmbMaxMove.Location = new Point(195, 364);
            cmbMaxMove.Name = "cmbMaxMove";
            cmbMaxMove.Size = new Size(95, 21);
            cmbMaxMove.SelectedIndex = 4;
            cmbMaxMove.Visible = false;
            //
            // cmbCancelBuysAfter
            //
            cmbCancelBuysAfter.Items.AddRange(new object[] { "никогда", "15 min", "30 min", "1 h", "6 h", "24 h" });
            cmbCancelBuysAfter.Location = new Point(1165, 252);
            cmbCancelBuysAfter.Name = "cmbCancelBuysAfter";
            cmbCancelBuysAfter.Size = new Size(95, 21);
            cmbCancelBuysAfter.SelectedIndexChanged += new EventHandler(cmbCancelBuysAfter_SelectedIndexChanged);
            //
            // cmbCancelSellsAfter
            //
            cmbCancelSellsAfter.Items.AddRange(new object[] { "никогда", "15 min", "30 min", "1 h", "6 h", "24 h" });
            cmbCancelSellsAfter.Location = new Point(1165, 277);
            cmbCancelSellsAfter.Name = "cmbCancelSellsAfter";
            cmbCancelSellsAfter.Size = new Size(95, 21);
            cmbCancelSellsAfter.SelectedIndexChanged += new EventHandler(cmbCancelSellsAfter_SelectedIndexChanged);
            //
            // trackBarPercent
            //
            trackBarPercent.LargeChange = 50;
            trackBarPercent.Location = new Point(1070, 85);
            trackBarPercent.Maximum = 1000;
            trackBarPercent.Minimum = 1;
            trackBarPercent.Name = "trackBarPercent";
            trackBarPercent.Size = new Size(190, 45);
            trackBarPercent.TickFrequency = 50;
            trackBarPercent.Value = 50;
            trackBarPercent.Scroll += new EventHandler(PercentTrackBar_Scroll);
            //
            // timerMarket
            //
            timerMarket.Interval = 15000;
            timerMarket.Tick += new EventHandler(TimerRefresh_Tick);
            //
            // timerTrade
            //
            timerTrade.Interval = 20000;
            timerTrade.Tick += new EventHandler(TimerTrade_Tick);
            //
            // timer1
            //
            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Tick += new EventHandler(CooldownTimer_Tick);
            //
            // timerCancelBuys
            //
            timerCancelBuys.Interval = 60000;
            timerCancelBuys.Tick += new EventHandler(timerCancelBuys_Tick);
            //
            // timerCancelSells
            //
            timerCancelSells.Interval = 60000;
            timerCancelSells.Tick += new EventHandler(timerCancelSells_Tick);
            cmbCancelBuysAfter.SelectedIndex = 0;
            cmbCancelSellsAfter.SelectedIndex = 0;
            //
            // MainForm
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1270, 770);
            Controls.AddRange(new Control[] { menuStrip1, gridMarket, gridKeys, gridBalances, gridSummary, gridDeposit, gridRates, gridSellOrders, gridBuyOrders, gridCompare, gridDepositAddresses, button1, button2, button12, button11, button13, button14, button16, button17, button15, button7, button8, button5, button9, button10, button3, button6, button4, markdown4, markdown5, markdown6, txtBuyRate, txtAveragePrice, txtStatusLine, txtVersion, txtSafeFirst, txtSafeSecond, txtSellLimitAmount, txtMaxPrice, txtScript, txtNotes, txtConsole, txtScriptError, lblSafeFirst, lblSafeSecond, lblSellLimit, lblPrice, label19, label20, lblPercent, cmbUsdPairs, cmbBtcPairs, cmbRurPairs, cmbOtherPairs, comboBox6, comboBox8, comboBox9, cmbRateHeader, cmbMaxMove, cmbCancelBuysAfter, cmbCancelSellsAfter, trackBarPercent });
            MainMenuStrip = menuStrip1;
            Name = "MainForm";
            Location = new Point(0, 0);
            StartPosition = FormStartPosition.Manual;
            Text = "yobit";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            Load += new EventHandler(MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(gridMarket)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridBalances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridDeposit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridRates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridSellOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridBuyOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridDepositAddresses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(trackBarPercent)).EndInit();
            menuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
