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
        private static double Number(A form, string grid, int row, int column) { return Convert.ToDouble(Desk.Cell(form, grid, row, column)); }

        // Runs SQL on the main window's connection with the pair as @pair.
        private static object Sql(A form, string sql, string pair)
        {
            return Desk.Run(() =>
            {
                System.Data.SqlServerCe.SqlCeCommand command = Desk.Get<System.Data.SqlServerCe.SqlCeCommand>(form, "z");
                command.CommandText = sql;
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@pair", pair);
                return command.ExecuteScalar();
            });
        }

        private static long TickerRows(A form, string pair)
        {
            return Convert.ToInt64(Sql(form, "SELECT COUNT(*) FROM [ticker] WHERE [ticker_pair] = @pair;", pair));
        }

        [Fact]
        public void MarketRefreshFillsTheInfoGridThePriceRowsAndATickerRow()
        {
            A form = Desk.Open();
            Desk.Tick(form, "be");
            Desk.Choose(form, "ea", "ltc_btc");
            long rows = TickerRows(form, "ltc_btc");
            Desk.Tick(form, "be");
            Assert.Equal(0, Number(form, "bd", 9, 2));
            Desk.Tick(form, "be");
            Assert.True(form.ah > 0);
            Assert.Equal(form.ah.ToString("0.00000000"), Desk.Cell(form, "bd", 7, 2));
            Assert.True(Number(form, "bd", 1, 2) >= Number(form, "bd", 3, 2));
            Assert.True(Number(form, "bd", 6, 2) > Number(form, "bd", 8, 2));
            Assert.NotEqual("", Desk.Cell(form, "bd", 10, 2));
            Assert.True(Number(form, "bl", 0, 1) > Number(form, "bl", 1, 1));
            Assert.Equal(rows + 2, TickerRows(form, "ltc_btc"));
            double last = form.ah;
            Desk.Set(form, "ah", last * 1.1);
            Desk.Tick(form, "be");
            Assert.Equal(form.PercentDiff(form.ah, last * 1.1), Number(form, "bd", 9, 2));
            Assert.True(Number(form, "bd", 9, 2) < -8);
            Desk.Close(form);
        }

        [Fact]
        public void HoldingWAndSShowsTheHiddenList()
        {
            A form = Desk.Open();
            Desk.Tick(form, "be");
            Assert.False(Desk.Run(() => Desk.Get<ComboBox>(form, "cr").Visible));
            System.Diagnostics.Process.Start("xdotool", "keydown w keydown s").WaitForExit();
            try
            {
                Desk.Tick(form, "be");
            }
            finally
            {
                System.Diagnostics.Process.Start("xdotool", "keyup w keyup s").WaitForExit();
            }
            Assert.True(Desk.Run(() => Desk.Get<ComboBox>(form, "cr").Visible));
            Desk.Close(form);
        }

        [Fact]
        public void PercentTrackBarSetsTheLabelAndThePriceRows()
        {
            A form = Desk.Ready(bot: false);
            TrackBar bar = Desk.Get<TrackBar>(form, "cl");
            Desk.Run(() => bar.Value = 100);
            Desk.Raise(bar, "OnScroll");
            Assert.Equal("1 %", Desk.Text(form, "cm"));
            string shown = Desk.Cell(form, "bl", 0, 2);
            Desk.Raise(Desk.Grid(form, "bl"), "OnCellMouseEnter", new DataGridViewCellEventArgs(2, 0));
            Assert.Equal(shown, Desk.Text(form, "ce"));
            Assert.Equal(Math.Round(form.ah * 1.02, 8).ToString("0.00000000"), Desk.Cell(form, "bl", 0, 2));
            Assert.Equal(Math.Round(form.ah * 0.92, 8).ToString("0.00000000"), Desk.Cell(form, "bl", 1, 8));
            Desk.Close(form);
        }

        [Fact]
        public void ResetColorsPutsBackTheDefaultMarks()
        {
            A form = Desk.Ready(bot: false);
            Desk.CellClick(form, "bl", 0, 2);
            Desk.CellClick(form, "bl", 1, 7);
            Desk.CellClick(form, "bi", 0, 5);
            Assert.Equal(Color.LightPink, Desk.Color(form, "bl", 0, 2));
            Assert.Equal(Color.Yellow, Desk.Color(form, "bi", 0, 5));
            Desk.Run(() => Desk.Get<TrackBar>(form, "cl").Value = 300);
            Desk.Click(form, "button14");
            Assert.Equal(Color.White, Desk.Color(form, "bl", 0, 2));
            Assert.Equal(Color.White, Desk.Color(form, "bl", 1, 7));
            Assert.Equal(Color.White, Desk.Color(form, "bi", 0, 5));
            Assert.Equal(Color.LightPink, Desk.Color(form, "bl", 0, 4));
            Assert.Equal(Color.LightGreen, Desk.Color(form, "bl", 1, 4));
            Assert.Equal(Color.Yellow, Desk.Color(form, "bi", 0, 3));
            Assert.Equal(50, Desk.Run(() => Desk.Get<TrackBar>(form, "cl").Value));
            Desk.Close(form);
        }

        [Fact]
        public void ComparisonShowsOtherExchangesPriceOrNoPair()
        {
            string[] buttons = { "button7", "button8", "button5", "button9", "button10", "button3", "button6", "button4" };
            int[] rows = { 1, 2, 3, 4, 5, 6, 7, 7 };
            A form = Desk.Ready(bot: false);
            for (int k = 0; k < buttons.Length; k++)
            {
                Desk.Click(form, buttons[k]);
                double price = Number(form, "dv", rows[k], 2);
                Assert.InRange(price, form.ah * 0.95, form.ah * 1.05);
                double percent = Number(form, "dv", rows[k], 3);
                Assert.Equal(price > form.ah, percent > 0);
            }
            Desk.Choose(form, "ea", "yovi_btc");
            for (int k = 0; k < buttons.Length; k++)
            {
                Desk.Click(form, buttons[k]);
                Assert.Equal("no pair", Desk.Cell(form, "dv", rows[k], 2));
            }
            Desk.Close(form);
        }

        [Fact]
        public void MenuOpensEachWindowOnceWithItsData()
        {
            A form = Desk.Ready();
            Desk.Trade(form, "Trade&pair=ltc_btc&type=buy&rate=" + (form.ah * 1.05).ToString("0.00000000") + "&amount=0.1");
            string[] menus = { "chartMenu", "orderBookMenu", "tradeHistoryMenu", "telegramMenu" };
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
            Assert.InRange(Desk.Run(() => Convert.ToDouble(asks.Rows[0].Cells[0].Value)), form.ah, form.ah * 1.05);
            Form history = open.First(f => f.Text == "Trade history");
            DataGridView trades = Desk.Get<DataGridView>(history, "gridTrades");
            int count = Desk.Run(() => trades.Rows.Count);
            Assert.True(count > 0);
            Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + (form.ah * 0.95).ToString("0.00000000") + "&amount=0.1");
            Desk.Tick(history, "timerTradesUpdate");
            Assert.Equal(count + 1, Desk.Run(() => trades.Rows.Count));
            Assert.Equal("ask", Desk.Run(() => trades.Rows[0].Cells[1].Value));
            Form chart = open.First(f => f.Text == "График");
            object points = Desk.Run(() => Desk.Get<System.Windows.Forms.DataVisualization.Charting.Chart>(chart, "chartPrice").Series[0].Points);
            Assert.Equal(TickerRows(form, "ltc_btc"), Desk.Run(() => Desk.Get<System.Collections.Generic.List<double>>(points, "Y").Count));
            // A ticker row without its time fails the chart's refresh, which still closes its connection.
            Sql(form, "INSERT INTO [ticker] ([ticker_pair]) VALUES (@pair);", "ltc_btc");
            Desk.Tick(chart, "timerChartUpdate");
            Sql(form, "DELETE FROM [ticker] WHERE [ticker_pair] = @pair AND [ticker_updated] IS NULL;", "ltc_btc");
            Assert.Null(Desk.Get<object>(chart, "connection"));
            foreach (Form window in open.Where(f => f != form))
            {
                Desk.Close(window);
            }
            Desk.Close(form);
        }

        [Fact]
        public void PercentDiffIsSignedAndFlooredToATenth()
        {
            A form = Desk.Open();
            Assert.Equal(-10.0, form.PercentDiff(100, 110));
            Assert.Equal(10.0, form.PercentDiff(110, 100));
            Assert.Equal(3.3, form.PercentDiff(103.39, 100));
            Assert.Equal(0.0, form.PercentDiff(0, 100));
            Assert.Equal(0.0, form.PercentDiff(100, 100));
            Desk.Close(form);
        }
    }
}
