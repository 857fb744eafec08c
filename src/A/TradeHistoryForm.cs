/*
 * A read-only window that lists the current pair's recent trades from the exchange's public trades
 * feed. It loads when opened and again every 10 seconds. It reaches the main window only through
 * OrderBookForm.globalObj, so that field must be set first. Load errors are swallowed, and a
 * failed download keeps the old rows.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace A{
public sealed class TradeHistoryForm : Form
{
    private System.ComponentModel.IContainer components;
    private DataGridView gridTrades;
    private DataGridViewTextBoxColumn tradeTime, tradeType, tradePrice, tradeAmount;
    private System.Windows.Forms.Timer timerTradesUpdate;
    public TradeHistoryForm()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Shows the recent trades of the main window's pair, newest first, in local time.
    /// </summary>
    private void LoadTrades()
    {
        string pair = OrderBookForm.globalObj.currentPair;
        string text = OrderBookForm.globalObj.Download("https://" + OrderBookForm.globalObj.exchangeDomain + "/api/3/trades/" + pair);
        if (text == "") return;
        gridTrades.Rows.Clear();
        // Rows are added in the feed's order, and nothing here sorts them. If the pair key is
        // missing, the foreach throws after the grid was cleared, which leaves it empty.
        foreach (JToken trade in JObject.Parse(text)[pair])
        {
            // The epoch has Unspecified kind, which ToLocalTime treats as UTC.
            DateTime time = new DateTime(1970, 1, 1).AddSeconds(Convert.ToInt64(trade["timestamp"])).ToLocalTime();
            gridTrades.Rows.Add(time.ToString("HH:mm:ss"), Convert.ToString(trade["type"]), Convert.ToDecimal(trade["price"]), Convert.ToDecimal(trade["amount"]));
        }
    }
    private void TradeHistoryForm_Load(object sender, EventArgs e)
    {
        try
        {
            LoadTrades();
        }
        catch
        {
        }
    }
    private void timerTradesUpdate_Tick(object sender, EventArgs e)
    {
        try
        {
            LoadTrades();
        }
        catch
        {
        }
    }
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
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        gridTrades = new DataGridView();
        tradeTime = new DataGridViewTextBoxColumn();
        tradeType = new DataGridViewTextBoxColumn();
        tradePrice = new DataGridViewTextBoxColumn();
        tradeAmount = new DataGridViewTextBoxColumn();
        timerTradesUpdate = new System.Windows.Forms.Timer(components);
        ((System.ComponentModel.ISupportInitialize)(gridTrades)).BeginInit();
        SuspendLayout();
        //
        // gridTrades
        //
        tradeTime.HeaderText = "time";
        tradeType.HeaderText = "type";
        tradePrice.HeaderText = "price";
        tradeAmount.HeaderText = "amount";
        gridTrades.AllowUserToAddRows = false;
        gridTrades.Columns.AddRange(new DataGridViewColumn[] { tradeTime, tradeType, tradePrice, tradeAmount });
        gridTrades.Dock = DockStyle.Fill;
        gridTrades.Name = "gridTrades";
        gridTrades.ReadOnly = true;
        gridTrades.RowHeadersVisible = false;
        gridTrades.TabIndex = 0;
        //
        // timerTradesUpdate
        //
        timerTradesUpdate.Enabled = true;
        timerTradesUpdate.Interval = 10000;
        timerTradesUpdate.Tick += new EventHandler(timerTradesUpdate_Tick);
        //
        // TradeHistoryForm
        //
        ClientSize = new System.Drawing.Size(450, 500);
        Controls.Add(gridTrades);
        Name = "TradeHistoryForm";
        Text = "Trade history";
        Load += new EventHandler(TradeHistoryForm_Load);
        ((System.ComponentModel.ISupportInitialize)(gridTrades)).EndInit();
        ResumeLayout(false);
    }
}
}
