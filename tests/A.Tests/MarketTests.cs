/*
 * These xUnit tests drive the main window's market view and check what it shows: the market and
 * price grids, the ticker table, the hidden move list, the percent slider, the colour reset, the
 * exchange comparison, the menu windows and PercentDiff. Every test opens a MainForm through the
 * Desk helper, acts on named controls, timers and fields, reads back grid cells, text and colours,
 * and closes the form at the end. Market data comes from each refresh of timerMarket. Ticker rows
 * are counted with SQL run on the form's own sqlCommand, so the counts match what the chart and
 * market code see.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace A.Tests
{
    public class MarketTests
    {
        /// <summary>
        /// Reads a grid cell and converts it to a double, so tests can compare numbers rather than
        /// formatted text.
        /// </summary>
        private static double Number(MainForm form, string grid, int row, int column) { return Convert.ToDouble(Desk.Cell(form, grid, row, column)); }

        // Runs SQL on the main window's connection with the pair as @pair.
        private static object Sql(MainForm form, string sql, string pair)
        {
            // The command is a field of the form, so its text and parameters are set on each call.
            // Clearing the parameters first stops an @pair from an earlier call from staying in
            // the collection.
            return Desk.Run(() =>
            {
                System.Data.SqlServerCe.SqlCeCommand command = Desk.Get<System.Data.SqlServerCe.SqlCeCommand>(form, "sqlCommand");
                command.CommandText = sql;
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@pair", pair);
                // ExecuteScalar returns the first column of the first row, which is the count for
                // a COUNT(*) query. The INSERT and DELETE calls below ignore what comes back.
                return command.ExecuteScalar();
            });
        }

        private static long TickerRows(MainForm form, string pair)
        {
            // Counts only the rows stored for the given pair, so rows saved for other pairs do not
            // change the result.
            return Convert.ToInt64(Sql(form, "SELECT COUNT(*) FROM [ticker] WHERE [ticker_pair] = @pair;", pair));
        }

        [Fact]
        public void MarketRefreshFillsTheInfoGridThePriceRowsAndATickerRow()
        {
            MainForm form = Desk.Open();
            // The first refresh runs before the pair changes. The row count is then taken after
            // the pair is chosen, so only refreshes of ltc_btc add to it.
            Desk.Tick(form, "timerMarket");
            Desk.Choose(form, "cmbBtcPairs", "ltc_btc");
            long rows = TickerRows(form, "ltc_btc");
            Desk.Tick(form, "timerMarket");
            // On the first refresh after a pair change, the change cell in row 9 reads 0.
            Assert.Equal(0, Number(form, "gridMarket", 9, 2));
            Desk.Tick(form, "timerMarket");
            Assert.True(form.lastRate > 0);
            Assert.Equal(form.lastRate.ToString("0.00000000"), Desk.Cell(form, "gridMarket", 7, 2));
            // These checks compare values with each other, since live prices vary: row 1 is at
            // least row 3, row 6 is above row 8, and the first price row is above the second.
            Assert.True(Number(form, "gridMarket", 1, 2) >= Number(form, "gridMarket", 3, 2));
            Assert.True(Number(form, "gridMarket", 6, 2) > Number(form, "gridMarket", 8, 2));
            Assert.NotEqual("", Desk.Cell(form, "gridMarket", 10, 2));
            Assert.True(Number(form, "gridRates", 0, 1) > Number(form, "gridRates", 1, 1));
            // The two refreshes since the count was taken each store one ticker row, so the count
            // grows by exactly 2.
            Assert.Equal(rows + 2, TickerRows(form, "ltc_btc"));
            double last = form.lastRate;
            // Setting lastRate 10% above the real price makes the next refresh report a drop of
            // about that size. With PercentDiff(100, 110) = -10, the change cell falls below -8.
            Desk.Set(form, "lastRate", last * 1.1);
            Desk.Tick(form, "timerMarket");
            Assert.Equal(form.PercentDiff(form.lastRate, last * 1.1), Number(form, "gridMarket", 9, 2));
            Assert.True(Number(form, "gridMarket", 9, 2) < -8);
            Desk.Close(form);
        }

        [Fact]
        public void HoldingWAndSShowsTheHiddenList()
        {
            MainForm form = Desk.Open();
            Desk.Tick(form, "timerMarket");
            Assert.False(Desk.Run(() => Desk.Get<ComboBox>(form, "cmbMaxMove").Visible));
            // xdotool holds down the W and S keys at system level while one market refresh runs.
            // The hidden cmbMaxMove list then becomes visible.
            System.Diagnostics.Process.Start("xdotool", "keydown w keydown s").WaitForExit();
            try
            {
                Desk.Tick(form, "timerMarket");
            }
            finally
            {
                // The keys are released in finally, so a failed tick cannot leave them held down
                // for later tests.
                System.Diagnostics.Process.Start("xdotool", "keyup w keyup s").WaitForExit();
            }
            Assert.True(Desk.Run(() => Desk.Get<ComboBox>(form, "cmbMaxMove").Visible));
            Desk.Close(form);
        }

        [Fact]
        public void PercentTrackBarSetsTheLabelAndThePriceRows()
        {
            MainForm form = Desk.Ready(bot: false);
            TrackBar bar = Desk.Get<TrackBar>(form, "trackBarPercent");
            // Setting Value does not raise Scroll by itself, so OnScroll is raised by hand to run
            // the form's handler.
            Desk.Run(() => bar.Value = 100);
            Desk.Raise(bar, "OnScroll");
            // A slider value of 100 shows as "1 %".
            Assert.Equal("1 %", Desk.Text(form, "lblPercent"));
            string shown = Desk.Cell(form, "gridRates", 0, 2);
            // Moving the mouse over price cell (0, 2) copies its text into the buy rate box.
            Desk.Raise(Desk.Grid(form, "gridRates"), "OnCellMouseEnter", new DataGridViewCellEventArgs(2, 0));
            Assert.Equal(shown, Desk.Text(form, "txtBuyRate"));
            // Both price cells are lastRate scaled and rounded to 8 places. With lastRate 0.005,
            // cell (0, 2) is 0.00510000 (×1.02) and cell (1, 8) is 0.00460000 (×0.92).
            Assert.Equal(Math.Round(form.lastRate * 1.02, 8).ToString("0.00000000"), Desk.Cell(form, "gridRates", 0, 2));
            Assert.Equal(Math.Round(form.lastRate * 0.92, 8).ToString("0.00000000"), Desk.Cell(form, "gridRates", 1, 8));
            Desk.Close(form);
        }

        [Fact]
        public void ResetColorsPutsBackTheDefaultMarks()
        {
            MainForm form = Desk.Ready(bot: false);
            // Clicking two price cells and one deposit cell moves the marks away from their
            // default columns.
            Desk.CellClick(form, "gridRates", 0, 2);
            Desk.CellClick(form, "gridRates", 1, 7);
            Desk.CellClick(form, "gridDeposit", 0, 5);
            Assert.Equal(Color.LightPink, Desk.Color(form, "gridRates", 0, 2));
            Assert.Equal(Color.Yellow, Desk.Color(form, "gridDeposit", 0, 5));
            // The slider is moved away from 50, so the check below shows that button14 also resets
            // it.
            Desk.Run(() => Desk.Get<TrackBar>(form, "trackBarPercent").Value = 300);
            Desk.Click(form, "button14");
            Assert.Equal(Color.White, Desk.Color(form, "gridRates", 0, 2));
            Assert.Equal(Color.White, Desk.Color(form, "gridRates", 1, 7));
            Assert.Equal(Color.White, Desk.Color(form, "gridDeposit", 0, 5));
            // After the reset, the marks are back at their defaults: pink at rates (0, 4), green
            // at rates (1, 4), yellow at deposit (0, 3). The clicked cells are white.
            Assert.Equal(Color.LightPink, Desk.Color(form, "gridRates", 0, 4));
            Assert.Equal(Color.LightGreen, Desk.Color(form, "gridRates", 1, 4));
            Assert.Equal(Color.Yellow, Desk.Color(form, "gridDeposit", 0, 3));
            Assert.Equal(50, Desk.Run(() => Desk.Get<TrackBar>(form, "trackBarPercent").Value));
            Desk.Close(form);
        }

        [Fact]
        public void ComparisonShowsOtherExchangesPriceOrNoPair()
        {
            // The button and row arrays pair up by index. The last two buttons both write to row 7
            // of gridCompare.
            string[] buttons = { "button7", "button8", "button5", "button9", "button10", "button3", "button6", "button4" };
            int[] rows = { 1, 2, 3, 4, 5, 6, 7, 7 };
            MainForm form = Desk.Ready(bot: false);
            for (int k = 0; k < buttons.Length; k++)
            {
                Desk.Click(form, buttons[k]);
                double price = Number(form, "gridCompare", rows[k], 2);
                // Each other exchange's price must lie within 5% of this exchange's lastRate, and
                // its percent column is positive exactly when that price is higher.
                Assert.InRange(price, form.lastRate * 0.95, form.lastRate * 1.05);
                double percent = Number(form, "gridCompare", rows[k], 3);
                Assert.Equal(price > form.lastRate, percent > 0);
            }
            // yovi_btc is a pair the other exchanges do not list, so each button must write "no
            // pair" in its row.
            Desk.Choose(form, "cmbBtcPairs", "yovi_btc");
            for (int k = 0; k < buttons.Length; k++)
            {
                Desk.Click(form, buttons[k]);
                Assert.Equal("no pair", Desk.Cell(form, "gridCompare", rows[k], 2));
            }
            Desk.Close(form);
        }

        [Fact]
        public void MenuOpensEachWindowOnceWithItsData()
        {
            MainForm form = Desk.Ready();
            // A buy 5% above the market gives the trade history at least one trade to show.
            Desk.Trade(form, "Trade&pair=ltc_btc&type=buy&rate=" + (form.lastRate * 1.05).ToString("0.00000000") + "&amount=0.1");
            string[] menus = { "chartMenu", "orderBookMenu", "tradeHistoryMenu", "telegramMenu" };
            // Each menu item is clicked twice, so the title check below shows that a second click
            // does not open a second window. The sleep gives each window time to open.
            foreach (string menu in menus.Concat(menus))
            {
                Desk.Raise(Desk.Get<ToolStripMenuItem>(form, menu), "OnClick");
                Thread.Sleep(300);
            }
            Form[] open = Desk.Run(() => Application.OpenForms.Cast<Form>().ToArray());
            foreach (string title in new[] { "График", "Order book", "Trade history", "telegram" })
            {
                Assert.Single(open, f => f.Text == title);
            }
            Form book = open.First(f => f.Text == "Order book");
            DataGridView asks = Desk.Get<DataGridView>(book, "gridBook");
            // The first ask in the order book must lie between lastRate and 5% above it.
            Assert.InRange(Desk.Run(() => Convert.ToDouble(asks.Rows[0].Cells[0].Value)), form.lastRate, form.lastRate * 1.05);
            Form history = open.First(f => f.Text == "Trade history");
            DataGridView trades = Desk.Get<DataGridView>(history, "gridTrades");
            int count = Desk.Run(() => trades.Rows.Count);
            Assert.True(count > 0);
            // A sell 5% under the market adds one trade. After the history timer ticks, the new
            // trade appears first with type "ask".
            Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + (form.lastRate * 0.95).ToString("0.00000000") + "&amount=0.1");
            Desk.Tick(history, "timerTradesUpdate");
            Assert.Equal(count + 1, Desk.Run(() => trades.Rows.Count));
            Assert.Equal("ask", Desk.Run(() => trades.Rows[0].Cells[1].Value));
            Form chart = open.First(f => f.Text == "График");
            object points = Desk.Run(() => Desk.Get<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, "chartPrice").Series[0].Points);
            // The chart has one point for each ticker row stored for the pair.
            Assert.Equal(TickerRows(form, "ltc_btc"), Desk.Run(() => Desk.Get<System.Collections.Generic.List<double>>(points, "YValues").Count));
            // A ticker row without its time fails the chart's refresh, which still closes its connection.
            Sql(form, "INSERT INTO [ticker] ([ticker_pair]) VALUES (@pair);", "ltc_btc");
            // This refresh reads the row with no time. The row is deleted afterwards so that later
            // counts of ticker rows are not affected.
            Desk.Tick(chart, "timerChartUpdate");
            Sql(form, "DELETE FROM [ticker] WHERE [ticker_pair] = @pair AND [ticker_updated] IS NULL;", "ltc_btc");
            Assert.Null(Desk.Get<object>(chart, "connection"));
            // Every window except the main one is closed first, and the main form is closed last.
            foreach (Form window in open.Where(f => f != form))
            {
                Desk.Close(window);
            }
            Desk.Close(form);
        }

        [Fact]
        public void PercentDiffIsSignedAndFlooredToATenth()
        {
            MainForm form = Desk.Open();
            // Worked cases: 100 against 110 gives -10.0, and 110 against 100 gives +10.0. 103.39
            // against 100 gives 3.3, because 3.39 is cut down rather than rounded. A first value
            // of 0, or two equal values, gives 0.0.
            Assert.Equal(-10.0, form.PercentDiff(100, 110));
            Assert.Equal(10.0, form.PercentDiff(110, 100));
            Assert.Equal(3.3, form.PercentDiff(103.39, 100));
            Assert.Equal(0.0, form.PercentDiff(0, 100));
            Assert.Equal(0.0, form.PercentDiff(100, 100));
            Desk.Close(form);
        }
    }
}
