using System;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
    public sealed partial class A : Form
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
            bd = new DataGridView();
            column1 = new DataGridViewTextBoxColumn();
            column2 = new DataGridViewTextBoxColumn();
            column3 = new DataGridViewTextBoxColumn();
            bm = new DataGridView();
            column4 = new DataGridViewTextBoxColumn();
            column5 = new DataGridViewTextBoxColumn();
            column6 = new DataGridViewTextBoxColumn();
            bq = new DataGridView();
            column7 = new DataGridViewTextBoxColumn();
            column8 = new DataGridViewTextBoxColumn();
            column9 = new DataGridViewTextBoxColumn();
            column10 = new DataGridViewTextBoxColumn();
            ez = new DataGridView();
            column11 = new DataGridViewTextBoxColumn();
            column12 = new DataGridViewTextBoxColumn();
            column13 = new DataGridViewTextBoxColumn();
            column14 = new DataGridViewTextBoxColumn();
            bi = new DataGridView();
            column15 = new DataGridViewTextBoxColumn();
            column16 = new DataGridViewTextBoxColumn();
            column17 = new DataGridViewTextBoxColumn();
            column18 = new DataGridViewTextBoxColumn();
            column19 = new DataGridViewTextBoxColumn();
            column20 = new DataGridViewTextBoxColumn();
            column21 = new DataGridViewTextBoxColumn();
            column22 = new DataGridViewTextBoxColumn();
            column23 = new DataGridViewTextBoxColumn();
            bl = new DataGridView();
            column24 = new DataGridViewTextBoxColumn();
            column25 = new DataGridViewTextBoxColumn();
            column26 = new DataGridViewTextBoxColumn();
            column27 = new DataGridViewTextBoxColumn();
            column28 = new DataGridViewTextBoxColumn();
            column29 = new DataGridViewTextBoxColumn();
            column30 = new DataGridViewTextBoxColumn();
            column31 = new DataGridViewTextBoxColumn();
            column32 = new DataGridViewTextBoxColumn();
            bs = new DataGridView();
            column33 = new DataGridViewTextBoxColumn();
            column34 = new DataGridViewTextBoxColumn();
            column35 = new DataGridViewTextBoxColumn();
            column36 = new DataGridViewTextBoxColumn();
            column37 = new DataGridViewTextBoxColumn();
            column38 = new DataGridViewTextBoxColumn();
            bt = new DataGridView();
            column39 = new DataGridViewTextBoxColumn();
            column40 = new DataGridViewTextBoxColumn();
            column41 = new DataGridViewTextBoxColumn();
            column42 = new DataGridViewTextBoxColumn();
            column43 = new DataGridViewTextBoxColumn();
            column44 = new DataGridViewTextBoxColumn();
            dv = new DataGridView();
            column45 = new DataGridViewTextBoxColumn();
            column46 = new DataGridViewTextBoxColumn();
            column47 = new DataGridViewTextBoxColumn();
            column48 = new DataGridViewTextBoxColumn();
            eu = new DataGridView();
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
            ce = new TextBox();
            ch = new TextBox();
            cu = new TextBox();
            gx = new TextBox();
            txtSafeFirst = new TextBox();
            dm = new TextBox();
            ec = new TextBox();
            txtMaxPrice = new TextBox();
            bw = new TextBox();
            dt = new TextBox();
            hb = new TextBox();
            ha = new TextBox();
            lblSafeFirst = new Label();
            lblSafeSecond = new Label();
            lblSellLimit = new Label();
            lblPrice = new Label();
            label19 = new Label();
            label20 = new Label();
            cm = new Label();
            eb = new ComboBox();
            ea = new ComboBox();
            dy = new ComboBox();
            dx = new ComboBox();
            ex = new ComboBox();
            gz = new ComboBox();
            hc = new ComboBox();
            ev = new ComboBox();
            cr = new ComboBox();
            ej = new ComboBox();
            ek = new ComboBox();
            cl = new TrackBar();
            be = new System.Windows.Forms.Timer(components);
            timerTrade = new System.Windows.Forms.Timer(components);
            timer1 = new System.Windows.Forms.Timer(components);
            cs = new System.Windows.Forms.Timer(components);
            ep = new System.Windows.Forms.Timer(components);
            ((System.ComponentModel.ISupportInitialize)(bd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bq)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ez)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(eu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cl)).BeginInit();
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
            // bd
            //
            column1.HeaderText = "#";
            column1.Width = 25;
            column2.HeaderText = "";
            column2.Width = 90;
            column3.HeaderText = "";
            column3.Width = 155;
            bd.Columns.AddRange(new DataGridViewColumn[] { column1, column2, column3 });
            bd.AllowUserToAddRows = false;
            bd.Rows.Add();
            bd.Location = new Point(5, 28);
            bd.Name = "bd";
            bd.RowHeadersVisible = false;
            bd.RowTemplate.Height = 18;
            bd.ColumnHeadersHeight = 20;
            bd.Size = new Size(290, 280);
            bd.CellMouseEnter += new DataGridViewCellEventHandler(RefreshOnCell1);
            //
            // bm
            //
            column4.HeaderText = "#";
            column4.Width = 25;
            column5.HeaderText = "";
            column5.Width = 70;
            column6.HeaderText = "";
            column6.Width = 250;
            bm.Columns.AddRange(new DataGridViewColumn[] { column4, column5, column6 });
            bm.AllowUserToAddRows = false;
            bm.Rows.Add();
            bm.Location = new Point(300, 28);
            bm.Name = "bm";
            bm.RowHeadersVisible = false;
            bm.RowTemplate.Height = 18;
            bm.ColumnHeadersHeight = 20;
            bm.Size = new Size(360, 112);
            bm.CellClick += new DataGridViewCellEventHandler(ApiKeysGrid_CellClick);
            bm.CellLeave += new DataGridViewCellEventHandler(ApiKeysGrid_ClearSelection);
            //
            // bq
            //
            column7.HeaderText = "all";
            column7.Width = 80;
            column8.HeaderText = "";
            column8.Width = 80;
            column9.HeaderText = "free";
            column9.Width = 80;
            column10.HeaderText = "";
            column10.Width = 80;
            bq.Columns.AddRange(new DataGridViewColumn[] { column7, column8, column9, column10 });
            bq.AllowUserToAddRows = false;
            bq.Rows.Add();
            bq.Location = new Point(300, 145);
            bq.Name = "bq";
            bq.RowHeadersVisible = false;
            bq.RowTemplate.Height = 18;
            bq.ColumnHeadersHeight = 20;
            bq.Size = new Size(360, 250);
            bq.CellEnter += new DataGridViewCellEventHandler(FundsGrid_ClearSelection);
            //
            // ez
            //
            column11.HeaderText = "";
            column11.Width = 90;
            column12.HeaderText = "";
            column12.Width = 90;
            column13.HeaderText = "price";
            column13.Width = 100;
            column14.HeaderText = "total";
            column14.Width = 100;
            ez.Columns.AddRange(new DataGridViewColumn[] { column11, column12, column13, column14 });
            ez.AllowUserToAddRows = false;
            ez.Rows.Add();
            ez.Location = new Point(665, 28);
            ez.Name = "ez";
            ez.RowHeadersVisible = false;
            ez.RowTemplate.Height = 18;
            ez.ColumnHeadersHeight = 20;
            ez.Size = new Size(400, 80);
            //
            // bi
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
            bi.Columns.AddRange(new DataGridViewColumn[] { column15, column16, column17, column18, column19, column20, column21, column22, column23 });
            bi.AllowUserToAddRows = false;
            bi.Rows.Add();
            bi.Location = new Point(5, 400);
            bi.Name = "bi";
            bi.RowHeadersVisible = false;
            bi.RowTemplate.Height = 18;
            bi.ColumnHeadersHeight = 20;
            bi.Size = new Size(860, 42);
            bi.CellClick += new DataGridViewCellEventHandler(DepthGrid_CellClick);
            bi.CellMouseEnter += new DataGridViewCellEventHandler(RefreshOnCell2);
            //
            // bl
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
            bl.Columns.AddRange(new DataGridViewColumn[] { column24, column25, column26, column27, column28, column29, column30, column31, column32 });
            bl.AllowUserToAddRows = false;
            bl.Rows.Add();
            bl.Location = new Point(5, 447);
            bl.Name = "bl";
            bl.RowHeadersVisible = false;
            bl.RowTemplate.Height = 18;
            bl.ColumnHeadersHeight = 20;
            bl.Size = new Size(860, 78);
            bl.CellClick += new DataGridViewCellEventHandler(PricesGrid_CellClick);
            bl.CellMouseEnter += new DataGridViewCellEventHandler(PricesGrid_CellMouseEnter);
            bl.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(prevPrice_CellToolTipTextNeeded);
            //
            // bs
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
            bs.Columns.AddRange(new DataGridViewColumn[] { column33, column34, column35, column36, column37, column38 });
            bs.Location = new Point(5, 530);
            bs.Name = "bs";
            bs.RowHeadersVisible = false;
            bs.RowTemplate.Height = 18;
            bs.ColumnHeadersHeight = 20;
            bs.Size = new Size(425, 130);
            bs.CellContentClick += new DataGridViewCellEventHandler(EmptyCellHandler);
            //
            // bt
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
            bt.Columns.AddRange(new DataGridViewColumn[] { column39, column40, column41, column42, column43, column44 });
            bt.Location = new Point(435, 530);
            bt.Name = "bt";
            bt.RowHeadersVisible = false;
            bt.RowTemplate.Height = 18;
            bt.ColumnHeadersHeight = 20;
            bt.Size = new Size(425, 130);
            bt.CellContentClick += new DataGridViewCellEventHandler(nothing1);
            //
            // dv
            //
            column45.HeaderText = "#";
            column45.Width = 25;
            column46.HeaderText = "exchange";
            column46.Width = 75;
            column47.HeaderText = "price";
            column47.Width = 130;
            column48.HeaderText = "%";
            column48.Width = 60;
            dv.Columns.AddRange(new DataGridViewColumn[] { column45, column46, column47, column48 });
            dv.AllowUserToAddRows = false;
            dv.Rows.Add();
            dv.Location = new Point(870, 505);
            dv.Name = "dv";
            dv.RowHeadersVisible = false;
            dv.RowTemplate.Height = 18;
            dv.ColumnHeadersHeight = 20;
            dv.Size = new Size(395, 182);
            dv.CellContentClick += new DataGridViewCellEventHandler(table2_CellContentClick);
            //
            // eu
            //
            column49.HeaderText = "coin";
            column49.Width = 50;
            column50.HeaderText = "deposit address";
            column50.Width = 320;
            eu.Columns.AddRange(new DataGridViewColumn[] { column49, column50 });
            eu.AllowUserToAddRows = false;
            eu.Rows.Add();
            eu.Location = new Point(665, 112);
            eu.Name = "eu";
            eu.RowHeadersVisible = false;
            eu.RowTemplate.Height = 18;
            eu.ColumnHeadersHeight = 20;
            eu.Size = new Size(400, 185);
            eu.CellClick += new DataGridViewCellEventHandler(table_CellClick);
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
            button10.Click += new EventHandler(buttonXX3_Click);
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
            // ce
            //
            ce.Location = new Point(870, 400);
            ce.Name = "ce";
            ce.Size = new Size(100, 20);
            ce.KeyPress += new KeyPressEventHandler(PriceTextBox_KeyPress);
            //
            // ch
            //
            ch.Location = new Point(870, 425);
            ch.Name = "ch";
            ch.Size = new Size(100, 20);
            ch.KeyPress += new KeyPressEventHandler(amountField_KeyPress);
            //
            // cu
            //
            cu.Location = new Point(870, 480);
            cu.Name = "cu";
            cu.Size = new Size(390, 20);
            cu.KeyPress += new KeyPressEventHandler(dNewCountField_KeyPress);
            cu.Validating += new System.ComponentModel.CancelEventHandler(dNewMaxField_Validating);
            //
            // gx
            //
            gx.Location = new Point(1070, 28);
            gx.Name = "gx";
            gx.Size = new Size(190, 20);
            gx.TextChanged += new EventHandler(nothing2);
            //
            // txtSafeFirst
            //
            txtSafeFirst.Location = new Point(1165, 152);
            txtSafeFirst.Name = "txtSafeFirst";
            txtSafeFirst.Size = new Size(95, 20);
            txtSafeFirst.KeyPress += new KeyPressEventHandler(NumericTextBox_KeyPress);
            //
            // dm
            //
            dm.Location = new Point(1165, 177);
            dm.Name = "dm";
            dm.Size = new Size(95, 20);
            dm.KeyPress += new KeyPressEventHandler(AmountTextBox_KeyPress);
            //
            // ec
            //
            ec.Location = new Point(1165, 202);
            ec.Name = "ec";
            ec.Size = new Size(95, 20);
            ec.KeyPress += new KeyPressEventHandler(pL1_KeyPress);
            ec.Leave += new EventHandler(pL1_Leave);
            //
            // txtMaxPrice
            //
            txtMaxPrice.Location = new Point(1165, 227);
            txtMaxPrice.Name = "txtMaxPrice";
            txtMaxPrice.Size = new Size(95, 20);
            txtMaxPrice.KeyPress += new KeyPressEventHandler(pL_KeyPress);
            //
            // bw
            //
            bw.Location = new Point(5, 690);
            bw.Multiline = true;
            bw.ScrollBars = ScrollBars.Vertical;
            bw.Name = "bw";
            bw.Size = new Size(300, 75);
            //
            // dt
            //
            dt.Location = new Point(310, 690);
            dt.Multiline = true;
            dt.ScrollBars = ScrollBars.Vertical;
            dt.Name = "dt";
            dt.Size = new Size(250, 75);
            //
            // hb
            //
            hb.Location = new Point(565, 690);
            hb.Multiline = true;
            hb.ScrollBars = ScrollBars.Vertical;
            hb.Name = "hb";
            hb.Size = new Size(300, 50);
            hb.MouseClick += new MouseEventHandler(control_MouseClick);
            //
            // ha
            //
            ha.Location = new Point(565, 745);
            ha.Name = "ha";
            ha.Size = new Size(300, 20);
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
            // cm
            //
            cm.AutoSize = true;
            cm.Location = new Point(1070, 130);
            cm.Name = "cm";
            cm.Text = "0.5 %";
            //
            // eb
            //
            eb.Location = new Point(5, 312);
            eb.Name = "eb";
            eb.Size = new Size(95, 21);
            eb.SelectedIndexChanged += new EventHandler(eb_SelectedIndexChanged);
            //
            // ea
            //
            ea.Location = new Point(100, 312);
            ea.Name = "ea";
            ea.Size = new Size(95, 21);
            ea.SelectedIndexChanged += new EventHandler(ea_SelectedIndexChanged);
            //
            // dy
            //
            dy.Location = new Point(195, 312);
            dy.Name = "dy";
            dy.Size = new Size(95, 21);
            dy.SelectedIndexChanged += new EventHandler(dy_SelectedIndexChanged);
            //
            // dx
            //
            dx.Location = new Point(5, 338);
            dx.Name = "dx";
            dx.Size = new Size(95, 21);
            dx.SelectedIndexChanged += new EventHandler(dx_SelectedIndexChanged);
            //
            // ex
            //
            ex.Location = new Point(100, 338);
            ex.Name = "ex";
            ex.Size = new Size(95, 21);
            //
            // gz
            //
            gz.Location = new Point(195, 338);
            gz.Name = "gz";
            gz.Size = new Size(95, 21);
            //
            // hc
            //
            hc.Location = new Point(5, 364);
            hc.Name = "hc";
            hc.Size = new Size(95, 21);
            //
            // ev
            //
            ev.Location = new Point(100, 364);
            ev.Name = "ev";
            ev.Size = new Size(95, 21);
            ev.TextChanged += new EventHandler(ev_TextChanged);
            //
            // cr
            //
            cr.Items.AddRange(new object[] { "1", "2", "3", "5", "10", "100" });
            cr.Location = new Point(195, 364);
            cr.Name = "cr";
            cr.Size = new Size(95, 21);
            cr.SelectedIndex = 4;
            cr.Visible = false;
            //
            // ej
            //
            ej.Items.AddRange(new object[] { "никогда", "15 min", "30 min", "1 h", "6 h", "24 h" });
            ej.Location = new Point(1165, 252);
            ej.Name = "ej";
            ej.Size = new Size(95, 21);
            ej.SelectedIndexChanged += new EventHandler(ej_SelectedIndexChanged);
            //
            // ek
            //
            ek.Items.AddRange(new object[] { "никогда", "15 min", "30 min", "1 h", "6 h", "24 h" });
            ek.Location = new Point(1165, 277);
            ek.Name = "ek";
            ek.Size = new Size(95, 21);
            ek.SelectedIndexChanged += new EventHandler(ek_SelectedIndexChanged);
            //
            // cl
            //
            cl.LargeChange = 50;
            cl.Location = new Point(1070, 85);
            cl.Maximum = 1000;
            cl.Minimum = 1;
            cl.Name = "cl";
            cl.Size = new Size(190, 45);
            cl.TickFrequency = 50;
            cl.Value = 50;
            cl.Scroll += new EventHandler(PercentTrackBar_Scroll);
            //
            // be
            //
            be.Interval = 15000;
            be.Tick += new EventHandler(TimerRefresh_Tick);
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
            // cs
            //
            cs.Interval = 60000;
            cs.Tick += new EventHandler(CancelOldOrders_Click);
            //
            // ep
            //
            ep.Interval = 60000;
            ep.Tick += new EventHandler(ep_Tick);
            ej.SelectedIndex = 0;
            ek.SelectedIndex = 0;
            //
            // A
            //
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1270, 770);
            Controls.AddRange(new Control[] { menuStrip1, bd, bm, bq, ez, bi, bl, bs, bt, dv, eu, button1, button2, button12, button11, button13, button14, button16, button17, button15, button7, button8, button5, button9, button10, button3, button6, button4, markdown4, markdown5, markdown6, ce, ch, cu, gx, txtSafeFirst, dm, ec, txtMaxPrice, bw, dt, hb, ha, lblSafeFirst, lblSafeSecond, lblSellLimit, lblPrice, label19, label20, cm, eb, ea, dy, dx, ex, gz, hc, ev, cr, ej, ek, cl });
            MainMenuStrip = menuStrip1;
            Name = "A";
            Location = new Point(0, 0);
            StartPosition = FormStartPosition.Manual;
            Text = "yobit";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            Load += new EventHandler(MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(bd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ez)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(eu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cl)).EndInit();
            menuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
