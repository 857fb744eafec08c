/*
 * Shows three line charts for one currency pair read from a local SQL Server Compact database:
 * price, ticker_vol_cur and ticker_vanga, each plotted against the row's local HH:mm time. On
 * load, the pair is taken from OrderBookForm.globalObj.currentPair, and a timer reloads the charts
 * every 20 seconds. Each reload opens a fresh connection, reads every ticker row for the pair in
 * ticker_id order, rebuilds the series from scratch and closes the connection. Exceptions during a
 * load are discarded, so a failed load keeps whatever points were added before the failure.
 */
using System;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace A{
public sealed class ChartForm : Form
{
    private SqlCeConnection connection;
    private SqlCeCommand command;
    private SqlCeDataReader reader;
    private System.ComponentModel.IContainer components;
    private Chart chartPrice;
    private System.Windows.Forms.Timer timerChartUpdate;
    private Chart chartVolume, chartMove;
    /// <summary>
    /// Points at y_2018.sdf under the user's roaming application data folder; without that file,
    /// Open throws and the load is abandoned.
    /// </summary>
    private string connectionString = "Data Source='" + System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\simple_bot\\yobit_bot\\y_2018.sdf'; LCID=1033; Encrypt = false;  flush interval  = 10;";
    private string text = "";
    private string query = "";
    /// <summary>
    /// This is the default pair until ChartForm_Load replaces it.
    /// </summary>
    private string pair = "btc_usd";
    public ChartForm()
    {
        InitializeComponent();
        // Sets the thread culture to en-US, which governs how string.Format and the chart labels
        // format numbers and times.
        Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo("en-US");
    }
    /// <summary>
    /// Each call creates a new connection and command; CloseConnection must follow, as LoadCharts
    /// does in its finally block.
    /// </summary>
    private void OpenConnection()
    {
        connection = new SqlCeConnection(connectionString);
        connection.Open();
        command = connection.CreateCommand();
    }
    private void CloseConnection()
    {
        if (connection != null)
        {
            connection.Close();
            connection.Dispose();
            connection = null;
        }
    }
    private void LoadCharts()
    {
        chartPrice.Series[0].Points.Clear();
        chartPrice.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
        chartPrice.Series[0].YAxisType = AxisType.Secondary;
        chartPrice.ChartAreas["ChartArea1"].AxisX.LabelStyle.Format = "HH:mm";
        // Pairs containing "_btc" are plotted as integers scaled by 100000000, so their axis shows
        // whole numbers; all other pairs show six decimals.
        if (pair.IndexOf("_btc") != -1)
        {
            chartPrice.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "#";
        }
        else
        {
            chartPrice.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "{0.000000}";
        }
        chartVolume.Series[0].Points.Clear();
        chartVolume.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
        chartVolume.Series[0].YAxisType = AxisType.Secondary;
        chartMove.Series[0].Points.Clear();
        chartMove.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
        chartMove.Series[0].YAxisType = AxisType.Secondary;
        chartVolume.ChartAreas["ChartArea1"].AxisX.LabelStyle.Format = "HH:mm";
        chartVolume.ChartAreas["ChartArea1"].AxisY.LabelStyle.Format = "{0.0}";
        this.OpenConnection();
        query = "SELECT * FROM [ticker] WHERE [ticker_pair]=@pair ORDER BY [ticker_id] ASC;";
        command.CommandText = query;
        // The command is new for each OpenConnection call, so @pair is added only once per
        // command.
        command.Parameters.AddWithValue("@pair", pair);
        reader = command.ExecuteReader();
        System.Collections.IEnumerator enumerator = reader.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                System.Data.Common.DbDataRecord record = (System.Data.Common.DbDataRecord)enumerator.Current;
                string priceTimeFormat = "{0:HH:mm}";
                string priceTime, volumeTime;
                // ticker_updated holds Unix seconds; for example, 3600 becomes 01:00 UTC and is
                // then shown in local HH:mm.
                DateTime updated = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                updated = updated.AddSeconds(Convert.ToInt64(record["ticker_updated"]));
                priceTime = string.Format(priceTimeFormat, updated.ToLocalTime());
                if (pair.IndexOf("_btc") != -1)
                {
                    // For example, a last price of 0.00012345 becomes 12345, and the cast drops
                    // any fraction that remains after scaling.
                    chartPrice.Series["Series1"].Points.AddXY(priceTime, (int)(Convert.ToDouble(record["ticker_last"]) * 100000000));
                }
                else
                {
                    chartPrice.Series["Series1"].Points.AddXY(priceTime, record["ticker_last"]);
                }
                string volumeTimeFormat = "{0:HH:mm}";
                updated = new DateTime(1970, 1, 1, 0, 0, 0, 0);
                updated = updated.AddSeconds(Convert.ToInt64(record["ticker_updated"]));
                volumeTime = string.Format(volumeTimeFormat, updated.ToLocalTime());
                // Volume and ticker_vanga reuse the same time label as the row's price point.
                chartVolume.Series["Series1"].Points.AddXY(volumeTime, record["ticker_vol_cur"]);
                chartMove.Series["Series1"].Points.AddXY(volumeTime, record["ticker_vanga"]);
            }
        }
        finally
        {
            System.IDisposable disposable = enumerator as System.IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            // The reader is closed before the connection is released, also when a row fails.
            reader.Close();
            CloseConnection();
        }
    }
    private void ChartForm_Load(object sender, EventArgs e)
    {
        // This line sits outside the try, so a failure reading OrderBookForm.globalObj is not
        // swallowed here.
        pair = OrderBookForm.globalObj.currentPair;
        try
        {
            LoadCharts();
        }
        catch
        {
        }
    }
    /// <summary>
    /// Runs every 20000 ms as set in InitializeComponent; errors are ignored, so the next tick
    /// simply tries again.
    /// </summary>
    private void timerChartUpdate_Tick(object sender, EventArgs e)
    {
        try
        {
            LoadCharts();
        }
        catch
        {
        }
    }
    private void ChartForm_FormClosed(object sender, FormClosedEventArgs e)
    {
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
        System.Windows.Forms.DataVisualization.Charting.ChartArea priceArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Legend priceLegend = new System.Windows.Forms.DataVisualization.Charting.Legend();
        System.Windows.Forms.DataVisualization.Charting.Series priceSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
        System.Windows.Forms.DataVisualization.Charting.ChartArea volumeArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Legend volumeLegend = new System.Windows.Forms.DataVisualization.Charting.Legend();
        System.Windows.Forms.DataVisualization.Charting.Series volumeSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
        System.Windows.Forms.DataVisualization.Charting.ChartArea moveArea = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
        System.Windows.Forms.DataVisualization.Charting.Legend moveLegend = new System.Windows.Forms.DataVisualization.Charting.Legend();
        System.Windows.Forms.DataVisualization.Charting.Series moveSeries = new System.Windows.Forms.DataVisualization.Charting.Series();
        chartPrice = new System.Windows.Forms.DataVisualization.Charting.Chart();
        timerChartUpdate = new System.Windows.Forms.Timer(components);
        chartVolume = new System.Windows.Forms.DataVisualization.Charting.Chart();
        chartMove = new System.Windows.Forms.DataVisualization.Charting.Chart();
        chartPrice.BeginInit();
        chartVolume.BeginInit();
        chartMove.BeginInit();
        SuspendLayout();
        //
        // chartPrice
        //
        priceArea.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        priceArea.AxisX.IsMarginVisible = false;
        priceArea.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
        priceArea.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        priceArea.AxisY.IsMarginVisible = false;
        priceArea.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
        priceArea.Name = "ChartArea1";
        chartPrice.ChartAreas.Add(priceArea);
        priceLegend.Enabled = false;
        priceLegend.Name = "Legend1";
        chartPrice.Legends.Add(priceLegend);
        chartPrice.Location = new System.Drawing.Point(-23, 85);
        chartPrice.Name = "chart_price";
        priceSeries.ChartArea = "ChartArea1";
        priceSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
        priceSeries.Legend = "Legend1";
        priceSeries.Name = "Series1";
        priceSeries.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
        chartPrice.Series.Add(priceSeries);
        chartPrice.Size = new System.Drawing.Size(934, 220);
        chartPrice.TabIndex = 0;
        chartPrice.Text = "chart1";
        //
        // timerChartUpdate
        //
        timerChartUpdate.Enabled = true;
        timerChartUpdate.Interval = 20000;
        timerChartUpdate.Tick += new EventHandler(timerChartUpdate_Tick);
        //
        // chartVolume
        //
        volumeArea.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        volumeArea.AxisX.IsMarginVisible = false;
        volumeArea.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
        volumeArea.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        volumeArea.AxisY.IsMarginVisible = false;
        volumeArea.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
        volumeArea.Name = "ChartArea1";
        chartVolume.ChartAreas.Add(volumeArea);
        volumeLegend.Enabled = false;
        volumeLegend.Name = "Legend1";
        chartVolume.Legends.Add(volumeLegend);
        chartVolume.Location = new System.Drawing.Point(-23, -3);
        chartVolume.Name = "chart_volume";
        volumeSeries.ChartArea = "ChartArea1";
        volumeSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
        volumeSeries.Legend = "Legend1";
        volumeSeries.Name = "Series1";
        volumeSeries.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
        chartVolume.Series.Add(volumeSeries);
        chartVolume.Size = new System.Drawing.Size(934, 98);
        chartVolume.TabIndex = 1;
        chartVolume.Text = "chart2";
        //
        // chartMove
        //
        moveArea.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        moveArea.AxisX.IsMarginVisible = false;
        moveArea.AxisX.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
        moveArea.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
        moveArea.AxisY.IsMarginVisible = false;
        moveArea.AxisY.LabelAutoFitStyle = System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30 | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap;
        moveArea.Name = "ChartArea1";
        chartMove.ChartAreas.Add(moveArea);
        moveLegend.Enabled = false;
        moveLegend.Name = "Legend1";
        chartMove.Legends.Add(moveLegend);
        chartMove.Location = new System.Drawing.Point(-22, 304);
        chartMove.Name = "chart_move";
        moveSeries.ChartArea = "ChartArea1";
        moveSeries.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
        moveSeries.Legend = "Legend1";
        moveSeries.Name = "Series1";
        moveSeries.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
        chartMove.Series.Add(moveSeries);
        chartMove.Size = new System.Drawing.Size(934, 98);
        chartMove.TabIndex = 2;
        chartMove.Text = "chart2";
        //
        // Form_gr
        //
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(918, 401);
        Controls.Add(chartMove);
        Controls.Add(chartVolume);
        Controls.Add(chartPrice);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "Form_gr";
        Text = "График";
        TopMost = true;
        FormClosed += new FormClosedEventHandler(this.ChartForm_FormClosed);
        Load += new EventHandler(this.ChartForm_Load);
        chartPrice.EndInit();
        chartVolume.EndInit();
        chartMove.EndInit();
        ResumeLayout(false);
    }
}
}
