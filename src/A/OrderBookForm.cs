/*
 * A read-only window that shows the depth of the main window's current pair, with asks in the left
 * two columns and bids in the right two. It loads when opened and again every 10 seconds. It
 * reaches the pair, the domain and Download through the static globalObj, which Program sets
 * before the main window runs. The handlers swallow every exception, so a failed load leaves the
 * grid as it was, or partly filled if the failure comes after the rows were cleared.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace A{
public sealed class OrderBookForm : Form
{
    // The main window; the start sets it, SystemConsole and the chart window reach it here.
    public static MainForm globalObj;
    private System.ComponentModel.IContainer components;
    private DataGridView gridBook;
    private DataGridViewTextBoxColumn askPrice, askAmount, bidPrice, bidAmount;
    private System.Windows.Forms.Timer timerBookUpdate;
    public OrderBookForm()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Shows the asks and the bids of the main window's pair side by side.
    /// </summary>
    private void LoadBook()
    {
        string pair = globalObj.currentPair;
        string text = globalObj.Download("https://" + globalObj.exchangeDomain + "/api/3/depth/" + pair);
        if (text == "") return;
        // If the pair is missing from the answer, book is null and the next line throws before the
        // grid is cleared.
        JToken book = JObject.Parse(text)[pair];
        JArray asks = (JArray)book["asks"];
        JArray bids = (JArray)book["bids"];
        gridBook.Rows.Clear();
        // The row count is that of the longer side, and the shorter side's cells stay empty. Each
        // entry is read as [price, amount].
        for (int row = 0; row < Math.Max(asks.Count, bids.Count); row++)
        {
            int index = gridBook.Rows.Add();
            if (row < asks.Count)
            {
                gridBook.Rows[index].Cells[0].Value = Convert.ToDecimal(asks[row][0]);
                gridBook.Rows[index].Cells[1].Value = Convert.ToDecimal(asks[row][1]);
            }
            if (row < bids.Count)
            {
                gridBook.Rows[index].Cells[2].Value = Convert.ToDecimal(bids[row][0]);
                gridBook.Rows[index].Cells[3].Value = Convert.ToDecimal(bids[row][1]);
            }
        }
    }
    private void OrderBookForm_Load(object sender, EventArgs e)
    {
        try
        {
            LoadBook();
        }
        catch
        {
        }
    }
    private void timerBookUpdate_Tick(object sender, EventArgs e)
    {
        try
        {
            LoadBook();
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
        gridBook = new DataGridView();
        askPrice = new DataGridViewTextBoxColumn();
        askAmount = new DataGridViewTextBoxColumn();
        bidPrice = new DataGridViewTextBoxColumn();
        bidAmount = new DataGridViewTextBoxColumn();
        timerBookUpdate = new System.Windows.Forms.Timer(components);
        ((System.ComponentModel.ISupportInitialize)(gridBook)).BeginInit();
        SuspendLayout();
        //
        // gridBook
        //
        askPrice.HeaderText = "ask price";
        askAmount.HeaderText = "ask amount";
        bidPrice.HeaderText = "bid price";
        bidAmount.HeaderText = "bid amount";
        gridBook.AllowUserToAddRows = false;
        gridBook.Columns.AddRange(new DataGridViewColumn[] { askPrice, askAmount, bidPrice, bidAmount });
        gridBook.Dock = DockStyle.Fill;
        gridBook.Name = "gridBook";
        gridBook.ReadOnly = true;
        gridBook.RowHeadersVisible = false;
        gridBook.TabIndex = 0;
        //
        // timerBookUpdate
        //
        timerBookUpdate.Enabled = true;
        timerBookUpdate.Interval = 10000;
        timerBookUpdate.Tick += new EventHandler(timerBookUpdate_Tick);
        //
        // OrderBookForm
        //
        ClientSize = new System.Drawing.Size(450, 500);
        Controls.Add(gridBook);
        Name = "OrderBookForm";
        Text = "Order book";
        Load += new EventHandler(OrderBookForm_Load);
        ((System.ComponentModel.ISupportInitialize)(gridBook)).EndInit();
        ResumeLayout(false);
    }
}
}
