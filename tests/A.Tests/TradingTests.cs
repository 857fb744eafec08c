/*
 * These tests cover trading against the exchange's trade API with real keys from Desk. They check
 * key checks and key storage, the balance log, the scripted trading tick, manual buys, sell-all
 * and cancels, timed cancels, deposit addresses, the script console, request signing with its
 * nonce file, and the parsing of balance replies. Orders are read back through Desk.Orders and
 * matched by type and by rate formatted to 8 places. Most tests end with CancelAll so open orders
 * do not carry into the next test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace A.Tests
{
    public class TradingTests
    {
        /// <summary>
        /// Formats with exactly 8 decimals, so a rate from the API and a rate from a grid cell
        /// compare equal as text even when the doubles differ in their last bits.
        /// </summary>
        private static string Rate(double rate) { return rate.ToString("0.00000000"); }

        private static JToken Order(MainForm form, string type, string rate)
        {
            // Returns the first open ltc_btc order with this type and rate, or null if there is
            // none. Tests use null to show that an order was cancelled.
            return Desk.Orders(form, "ltc_btc").FirstOrDefault(o => (string)o["type"] == type && Rate((double)o["rate"]) == rate);
        }

        [Fact]
        public void BotStartAcceptsGoodKeysAndRefusesOthers()
        {
            MainForm form = Desk.Open();
            // Keys that are too short get the wrong-keys message. Info-only keys get the
            // no-privileges message, and tradeKey stays empty.
            Desk.StartBot(form, "short", "short");
            Assert.Contains(Desk.Shown(), text => text.Contains("неправильные ключи"));
            Desk.StartBot(form, Desk.InfoKey, Desk.InfoSecret);
            Assert.Contains(Desk.Shown(), text => text.Contains("не имеют привелегий"));
            Assert.Equal("", Desk.Get<string>(form, "tradeKey"));
            Desk.StartBot(form);
            // With valid trade keys, both key cells are masked as "***", row 3 shows the first 6
            // characters of the key, and balances fill within the first 13 rows.
            Assert.Equal("***", Desk.Cell(form, "gridKeys", 0, 2));
            Assert.Equal("***", Desk.Cell(form, "gridKeys", 1, 2));
            Assert.Equal(Desk.Key.Substring(0, 6), Desk.Cell(form, "gridKeys", 3, 2));
            Assert.Contains("btc", Enumerable.Range(0, 13).Select(row => Desk.Cell(form, "gridBalances", row, 2)));
            Desk.Close(form);

            form = Desk.Open(fresh: false);
            // After a restart, the key is loaded from disk and is masked again.
            Assert.Equal(Desk.Key, Desk.Get<string>(form, "tradeKey"));
            Assert.Equal("***", Desk.Cell(form, "gridKeys", 0, 2));
            Assert.Contains("ltc", Enumerable.Range(0, 13).Select(row => Desk.Cell(form, "gridBalances", row, 2)));
            Desk.Close(form);
        }

        [Fact]
        public void AChangedKeyFileIsRefused()
        {
            MainForm form = Desk.Open();
            Desk.StartBot(form);
            Desk.Close(form);
            string path = Desk.Folder + "/bot_1_api.txt";
            string[] lines = File.ReadAllLines(path);
            // Swapping the first two characters between "00" and "01" always changes the stored
            // line. On the next start, the file is deleted and the keys are not loaded.
            lines[0] = (lines[0].StartsWith("00") ? "01" : "00") + lines[0].Substring(2);
            File.WriteAllLines(path, lines);
            form = Desk.Open(fresh: false);
            Assert.False(File.Exists(path));
            Assert.NotEqual("***", Desk.Cell(form, "gridKeys", 0, 2));
            Desk.Close(form);
        }

        [Fact]
        public void BalanceLogIsWrittenWhenBalancesChange()
        {
            MainForm form = Desk.Ready();
            string log = Desk.Folder + "/" + DateTime.Now.ToString("dd_MM") + "bot_1__free_log.txt";
            // The log is named by day and month. Its size is recorded first so that only growth
            // from this test is measured.
            long size = File.Exists(log) ? new FileInfo(log).Length : 0;
            Desk.Call(form, "readData", Desk.Trade(form, "getInfo").ToString());
            // Reading the same balances again does not write to the log.
            Assert.Equal(size, new FileInfo(log).Length);
            // A sell at 3× the price stays open and holds 0.5 LTC. The free balance changes, so
            // the log grows and records the amount including orders.
            Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + Rate(form.lastRate * 3) + "&amount=0.5");
            Desk.Call(form, "readData", Desk.Trade(form, "getInfo").ToString());
            Assert.True(new FileInfo(log).Length > size);
            Assert.Contains("incl_order=", File.ReadAllText(log));
            Desk.CancelAll(form, "ltc_btc");
            Desk.Close(form);
        }

        [Fact]
        public void TradingTickRunsTheScriptAndPlacesOrdersAtTheMarks()
        {
            MainForm form = Desk.Ready();
            double ltc = Desk.Free(form, "ltc");
            // Setting safe-first to the free LTC minus 1 leaves exactly 1 LTC to sell. The
            // script's d_bs_sell(3) then places a sell of 1.0 at price cell (0, 3).
            Desk.SetText(form, "txtSafeFirst", (ltc - 1).ToString());
            Desk.SetText(form, "txtScript", "console.log('tick ' + here.pair); console.d_bs_sell(3);");
            Desk.Tick(form, "timerTrade");
            Assert.Contains("tick ltc_btc", Desk.Text(form, "txtConsole"));
            JToken sell = Order(form, "sell", Desk.Cell(form, "gridRates", 0, 3));
            Assert.NotNull(sell);
            Assert.Equal(1.0, (double)sell["amount"], 6);

            // Clicking cell (1, 2) marks that price for buying. The next tick buys with the
            // deposit share, and market row 11 then reads "1".
            Desk.CellClick(form, "gridRates", 1, 2);
            double share = Convert.ToDouble(Desk.Cell(form, "gridDeposit", 0, 3));
            Desk.Tick(form, "timerTrade");
            Assert.Equal("1", Desk.Cell(form, "gridMarket", 11, 2));
            string price = Desk.Cell(form, "gridRates", 1, 2);
            JToken buy = Order(form, "buy", price);
            Assert.NotNull(buy);
            // The amount is share / price cut to 8 places. For example, 0.01 / 0.003 gives
            // 3.33333333.
            Assert.Equal(Math.Floor(share / Convert.ToDouble(price) * 1e8) / 1e8, (double)buy["amount"], 8);

            // A third tick must not place a second buy while one is already open.
            Desk.Tick(form, "timerTrade");
            Assert.Single(Desk.Orders(form, "ltc_btc"), o => (string)o["type"] == "buy");
            Desk.CancelAll(form, "ltc_btc");
            Desk.Close(form);
        }

        [Fact]
        public void BuyAtATypedRateAndAtThePriceColumns()
        {
            MainForm form = Desk.Ready();
            string rate = Rate(form.lastRate * 0.9);
            Desk.SetText(form, "txtBuyRate", rate);
            double share = Convert.ToDouble(Desk.Cell(form, "gridDeposit", 0, 3));
            Desk.Click(form, "button1");
            JToken order = Order(form, "buy", rate);
            Assert.NotNull(order);
            // The amount from button1 is the deposit share divided by the typed rate, checked to 7
            // places.
            Assert.Equal(share / Convert.ToDouble(rate), (double)order["amount"], 7);

            string[] controls = { "button11", "markdown4", "markdown5", "markdown6" };
            int[] marks = { 4, 5, 6, 8 };
            // Each control moves the pink mark to its column (4, 5, 6, 8) and whites the next
            // column in the cycle. For k = 3 that is column 4 again. Each click places an order,
            // so free BTC drops every time.
            for (int k = 0; k < controls.Length; k++)
            {
                double btc = Desk.Free(form, "btc");
                Desk.Click(form, controls[k]);
                Assert.Equal(Color.LightPink, Desk.Color(form, "gridRates", 0, marks[k]));
                Assert.Equal(Color.White, Desk.Color(form, "gridRates", 0, marks[(k + 1) % 4]));
                Assert.True(Desk.Free(form, "btc") < btc);
            }
            Desk.CancelAll(form, "ltc_btc");
            Desk.Close(form);
        }

        [Fact]
        public void AveragePriceAndSellAll()
        {
            MainForm form = Desk.Ready();
            Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + Rate(form.lastRate * 2) + "&amount=2");
            Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + Rate(form.lastRate * 3) + "&amount=3");
            // The two sells are loaded before button2 averages them.
            Desk.Call(form, "loadActiveOrders");
            Desk.Click(form, "button2");
            // Rates are rounded to 8 places, as the exchange stores them. With lastRate 0.01, the
            // average is (0.02·2 + 0.03·3) / 5 = 0.026.
            double average = (Convert.ToDouble(Rate(form.lastRate * 2)) * 2 + Convert.ToDouble(Rate(form.lastRate * 3)) * 3) / 5;
            Assert.Equal(average, Convert.ToDouble(Desk.Text(form, "txtAveragePrice")), 7);

            double ltc = Desk.Free(form, "ltc");
            // Balances are refreshed first, so button12 sells all free LTC at the average price,
            // leaving none free.
            Desk.Call(form, "readData", Desk.Trade(form, "getInfo").ToString());
            Desk.Click(form, "button12");
            JToken sell = Order(form, "sell", Desk.Text(form, "txtAveragePrice"));
            Assert.NotNull(sell);
            Assert.Equal(ltc, (double)sell["amount"], 8);
            Assert.Equal(0.0, Desk.Free(form, "ltc"));
            Desk.CancelAll(form, "ltc_btc");
            Desk.Close(form);
        }

        [Fact]
        public void CancelsTakeTheRightOrders()
        {
            MainForm form = Desk.Ready();
            foreach (double step in new[] { 2.0, 3.0, 4.0 })
            {
                Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + Rate(form.lastRate * step) + "&amount=1");
            }
            Desk.Trade(form, "Trade&pair=ltc_btc&type=buy&rate=" + Rate(form.lastRate * 0.5) + "&amount=0.1");
            Desk.Trade(form, "Trade&pair=ltc_btc&type=buy&rate=" + Rate(form.lastRate * 0.6) + "&amount=0.1");
            Desk.Call(form, "loadActiveOrders");
            // From sells at 2×, 3× and 4× and buys at 0.5× and 0.6×: button16 removes the lowest
            // sell, button17 the highest sell, and button15 the higher buy. The sell at 3× and the
            // buy at 0.5× remain.
            Desk.Click(form, "button16");
            Assert.Null(Order(form, "sell", Rate(form.lastRate * 2)));
            Desk.Click(form, "button17");
            Assert.Null(Order(form, "sell", Rate(form.lastRate * 4)));
            Desk.Click(form, "button15");
            Assert.Null(Order(form, "buy", Rate(form.lastRate * 0.6)));
            Assert.Equal(2, Desk.Orders(form, "ltc_btc").Count);
            // The grids must agree with the exchange. The "- 2" takes off one extra row in each of
            // the two grids.
            Assert.Equal(2, Desk.Run(() => Desk.Grid(form, "gridSellOrders").Rows.Count + Desk.Grid(form, "gridBuyOrders").Rows.Count - 2));
            Desk.CancelAll(form, "ltc_btc");
            Desk.Close(form);
        }

        [Fact]
        public void OldOrdersAreCancelledByTheirPeriod()
        {
            MainForm form = Desk.Ready();
            Desk.Trade(form, "Trade&pair=ltc_btc&type=buy&rate=" + Rate(form.lastRate * 0.5) + "&amount=0.1");
            Desk.Trade(form, "Trade&pair=ltc_btc&type=sell&rate=" + Rate(form.lastRate * 2) + "&amount=1");
            Desk.Call(form, "loadActiveOrders");
            // 15 min is 900 s and 1 h is 3600 s. Choosing a period turns on the matching cancel
            // timer.
            Desk.Choose(form, "cmbCancelBuysAfter", "15 min");
            Desk.Choose(form, "cmbCancelSellsAfter", "1 h");
            Assert.True(Desk.Run(() => Desk.Get<Timer>(form, "timerCancelBuys").Enabled && Desk.Get<Timer>(form, "timerCancelSells").Enabled));
            // Moving nowSeconds 1000 s ahead makes only the buy old enough. The sell timer removes
            // nothing, and the buy timer removes the buy.
            Desk.Set(form, "nowSeconds", Desk.Get<int>(form, "nowSeconds") + 1000);
            Desk.Tick(form, "timerCancelSells");
            Assert.Equal(2, Desk.Orders(form, "ltc_btc").Count);
            Desk.Tick(form, "timerCancelBuys");
            Assert.Null(Order(form, "buy", Rate(form.lastRate * 0.5)));
            // 3000 more seconds bring the total to 4000 s, which is over 3600 s, so the sell timer
            // removes the sell.
            Desk.Set(form, "nowSeconds", Desk.Get<int>(form, "nowSeconds") + 3000);
            Desk.Tick(form, "timerCancelSells");
            Assert.Empty(Desk.Orders(form, "ltc_btc"));
            // The "never" choice turns the buy cancel timer off.
            Desk.Choose(form, "cmbCancelBuysAfter", "никогда");
            Assert.False(Desk.Run(() => Desk.Get<Timer>(form, "timerCancelBuys").Enabled));
            Desk.Close(form);
        }

        [Fact]
        public void DepositAddressIsFetchedShownAndCopied()
        {
            MainForm form = Desk.Ready();
            // Clicking the name in row 5 fetches the address and copies it. Clicking the address
            // cell copies it again, replacing the "other" text.
            Desk.CellClick(form, "gridDepositAddresses", 5, 0);
            string address = Desk.Cell(form, "gridDepositAddresses", 5, 1);
            Assert.NotEqual("", address);
            Assert.Equal(address, Desk.Run(() => Clipboard.GetText()));
            Desk.Run(() => Clipboard.SetText("other"));
            Desk.CellClick(form, "gridDepositAddresses", 5, 1);
            Assert.Equal(address, Desk.Run(() => Clipboard.GetText()));
            Desk.Close(form);
        }

        [Fact]
        public void ScriptConsoleLogsClearsAndMarks()
        {
            MainForm form = Desk.Ready(bot: false);
            Desk.SetText(form, "txtConsole", "old");
            // Without a bot, b_e.btc is undefined. d_bs_buy(2) and d_dep(5) move the buy and
            // deposit marks off their defaults, and d_bs_sell(-1) clears the sell mark without
            // placing a new one.
            Desk.SetText(form, "txtScript", "console.clear(); console.log(b_e.btc === undefined); console.d_bs_buy(2); console.d_dep(5); console.d_bs_sell(-1);");
            Desk.Call(form, "runScript");
            // console.clear() removes the old text, so only the script's own line remains.
            Assert.Equal("true\r\n", Desk.Text(form, "txtConsole"));
            Assert.Equal(Color.LightGreen, Desk.Color(form, "gridRates", 1, 2));
            Assert.Equal(Color.Empty, Desk.Color(form, "gridRates", 1, 4));
            Assert.Equal(Color.Yellow, Desk.Color(form, "gridDeposit", 0, 5));
            Assert.Equal(Color.Empty, Desk.Color(form, "gridDeposit", 0, 3));
            Assert.Equal(Color.Empty, Desk.Color(form, "gridRates", 0, 4));
            Desk.SetText(form, "txtScript", "console.log('x'); throw 'broken';");
            Desk.Call(form, "runScript");
            // A script that throws keeps the output logged before the throw.
            Assert.Equal("true\r\nx\r\n", Desk.Text(form, "txtConsole"));
            Desk.Close(form);
        }

        [Fact]
        public void TradeApiSignsTheBodyAndTheNonceGrows()
        {
            MainForm form = Desk.Ready();
            string path = Desk.Folder + "/bot_1_nonce.txt";
            // Each signed call raises the stored nonce by 1.
            long nonce = Convert.ToInt64(File.ReadAllText(path));
            Assert.Equal(1, (int)Desk.Trade(form, "getInfo")["success"]);
            Assert.Equal(nonce + 1, Convert.ToInt64(File.ReadAllText(path)));
            // A nonce below ones already used is refused.
            File.WriteAllText(path, (nonce - 5).ToString());
            Assert.Equal(0, (int)Desk.Trade(form, "getInfo")["success"]);
            File.WriteAllText(path, (nonce + 10).ToString());
            // A higher nonce with the wrong secret is also refused. The same call succeeds once
            // the trade secret is restored.
            Desk.Set(form, "tradeSecret", Desk.InfoSecret);
            Assert.Equal(0, (int)Desk.Trade(form, "getInfo")["success"]);
            Desk.Set(form, "tradeSecret", Desk.Secret);
            Assert.Equal(1, (int)Desk.Trade(form, "getInfo")["success"]);
            Desk.Close(form);
        }

        [Fact]
        public void ReadDataNeedsAReturnWithFunds()
        {
            MainForm form = Desk.Ready(bot: false);
            Desk.SetText(form, "txtSafeSecond", "0.1");
            // A reply with success 0 leaves the balance grid empty.
            Desk.Call(form, "readData", "{\"success\":0,\"error\":\"invalid sign\"}");
            Assert.Equal("", Desk.Cell(form, "gridBalances", 0, 2));
            Desk.Call(form, "readData", "{\"success\":1,\"return\":{\"funds\":{\"ltc\":2,\"btc\":1.5},\"funds_incl_orders\":{\"ltc\":3,\"btc\":1.5}}}");
            Assert.Equal("ltc", Desk.Cell(form, "gridBalances", 0, 2));
            Assert.Equal("2", Desk.Cell(form, "gridBalances", 0, 3));
            Assert.Equal("3", Desk.Cell(form, "gridBalances", 0, 1));
            // 1.4 is the 1.5 BTC minus the 0.1 safe amount, and 0.01400000 is one hundredth of it.
            // The summary shows the 3 LTC that includes orders.
            Assert.Equal("1.4", Desk.Cell(form, "gridDeposit", 0, 8));
            Assert.Equal("0.01400000", Desk.Cell(form, "gridDeposit", 0, 1));
            Assert.Equal("0.0001", Desk.Cell(form, "gridDeposit", 0, 0));
            Assert.Equal("3", Desk.Cell(form, "gridSummary", 0, 0));
            // A successful reply without funds, such as an order result, leaves the balances as
            // they were.
            Desk.Call(form, "readData", "{\"success\":1,\"return\":{\"order_id\":5}}");
            Assert.Equal("ltc", Desk.Cell(form, "gridBalances", 0, 2));
            Desk.Close(form);
        }

        [Fact]
        public void AmountsAreCutAndRoundedToEightDecimals()
        {
            MainForm form = Desk.Open();
            // FloorTo8 keeps 0.29 unchanged and cuts 1.234567899 to 1.23456789. RoundTo8 rounds
            // the same value up to 1.2345679.
            Assert.Equal(0.29, (double)Desk.Call(form, "FloorTo8", 0.29));
            Assert.Equal(1.23456789, (double)Desk.Call(form, "FloorTo8", 1.234567899));
            Assert.Equal(1.2345679, (double)Desk.Call(form, "RoundTo8", 1.234567899));
            Desk.Close(form);
        }
    }
}
