using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace A
{
    public sealed partial class A : Form
    {
        private void BuyButton_Click(object sender, EventArgs e)
        {
            try
            {
                double targetValue = 0d;
                double firstValue = 0d;
                double rate = Convert.ToDouble(ce.Text);
                // A rate of zero would divide by zero when the amount is worked out below, so the
                // click does nothing; text that does not parse throws and is swallowed by the
                // empty catch.
                if (rate == 0d)
                {
                    return;
                }
                // Only the first column in row 0 painted with GY.U() is used; if no column has
                // that colour both values stay 0 and the order still goes ahead with an amount of
                // zero.
                for (int column = 0; column < bi.ColumnCount; column++)
                {
                    if (bi.Rows[0].Cells[column].Style.BackColor == GY.U())
                    {
                        targetValue = Convert.ToDouble(bi.Rows[0].Cells[column].Value);
                        firstValue = Convert.ToDouble(bi.Rows[0].Cells[0].Value);
                        break;
                    }
                }
                // The buy is skipped when the selected cell is smaller than the cell in column 0
                // of the same row.
                if (targetValue < firstValue)
                {
                    return;
                }
                // Sets a ten-tick countdown and stores the buy rate in ay; CooldownTimer_Tick
                // clears ay once ax reaches zero.
                ax = 10;
                ay = Convert.ToDouble(ce.Text);
                // Amount is the quote-currency sum from the highlighted cell divided by the rate,
                // so 0.01 at a rate of 0.002 asks to buy 5 units; Y is applied before the amount
                // is formatted to eight decimals.
                double amount = Y(targetValue / rate);
                string parameters = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", ae, ce.Text, amount.ToString("0.00000000"));
                string response = C(parameters);
                readData(response);
            }
            catch
            {
            }
        }

        private void PriceTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else if (e.KeyChar <= '/' || e.KeyChar >= ':')
            {
                // Character 8 is Backspace; every other non-digit is blocked.
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        private string CalculateAveragePrice()
        {
            int rowCount = bs.Rows.Count;
            // With fewer than two rows the method returns an empty string and the price box is
            // cleared.
            if (rowCount < 2)
            {
                return "";
            }
            double averagePrice = 0d;
            double totalAmount = 0d;
            double price = 0d;
            double amount = 0d;
            double newTotal = 0d;
            // The last row is read as well, so when the grid keeps its blank new-row at the end,
            // that row converts to 0 and adds nothing.
            for (int row = 0; row < rowCount; row++)
            {
                // While the running average or total is zero, the current row restarts the average
                // instead of being blended in, so rows before the first non-zero amount drop out
                // of the result.
                if (averagePrice == 0d || totalAmount == 0d)
                {
                    averagePrice = Convert.ToDouble(bs.Rows[row].Cells[0].Value);
                    totalAmount = Convert.ToDouble(bs.Rows[row].Cells[1].Value);
                }
                else
                {
                    price = Convert.ToDouble(bs.Rows[row].Cells[0].Value);
                    amount = Convert.ToDouble(bs.Rows[row].Cells[1].Value);
                    newTotal = totalAmount + amount;
                    // Weighted mean by amount: 2 units at 100 then 3 units at 110 give 100*2/5 +
                    // 110*3/5 = 106.
                    averagePrice = averagePrice * totalAmount / newTotal + price * amount / newTotal;
                    totalAmount = newTotal;
                }
            }
            return averagePrice.ToString("0.00000000");
        }

        private void AveragePrice_Click(object sender, EventArgs e)
        {
            ch.Text = CalculateAveragePrice();
        }

        private void SellAllButton_Click(object sender, EventArgs e)
        {
            for (int row = 0; row < bq.RowCount; row++)
            {
                // Only balance rows whose currency column matches af, the first half of the
                // current pair, are sold.
                if (Convert.ToString(bq.Rows[row].Cells[2].Value) == af)
                {
                    // Amounts of 0.0001 or less are skipped; the amount goes out as the cell text,
                    // while the rate always comes from the average-price box ch.
                    if (Convert.ToDouble(bq.Rows[row].Cells[3].Value) > 0.0001)
                    {
                        string parameters = string.Format("Trade&pair={0}&type=sell&rate={1}&amount={2}", ae, ch.Text, Convert.ToString(bq.Rows[row].Cells[3].Value));
                        string response = C(parameters);
                        readData(response);
                    }
                }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                // A second argument of "2" switches to the "bot_2_" prefix for saved files and
                // settings, so a second copy keeps separate state; a missing argument is swallowed
                // by the catch.
                if (this.r[1] != null)
                {
                    if (this.r[1] == "2")
                    {
                        this.q = "bot_2_";
                    }
                }
            }
            catch
            {
            }
            DialogResult dialogResult = MessageBox.Show("Использовать домен yobit.net(да,yes), (нет,no) = использовать yobit.io", "да,yes = net, нет,no = io", MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                this.az = "yobit.net";
            }
            if (dialogResult == DialogResult.No)
            {
                this.az = "yobit.io";
            }
            this.gx.Text = "free ver: " + LK.U();
            this.v = this.u + "\\simple_bot\\yobit_bot";
            this.W();
            this.J();
            this.eb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ea.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ej.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ek.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ev.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ex.DropDownStyle = ComboBoxStyle.DropDownList;
            this.gz.DropDownStyle = ComboBoxStyle.DropDownList;
            this.hc.DropDownStyle = ComboBoxStyle.DropDownList;

            // Rows.Add(8) plus the grid's blank new-row gives nine rows, indexes 0 to 8; the other
            // grids below use the same pattern.
            eu.Rows.Add(8);
            eu.Rows[0].Cells[0].Value = "btc";
            eu.Rows[1].Cells[0].Value = "eth";
            eu.Rows[2].Cells[0].Value = "etc";
            eu.Rows[3].Cells[0].Value = "dash";
            eu.Rows[4].Cells[0].Value = "zec";
            eu.Rows[5].Cells[0].Value = "ltc";
            eu.Rows[6].Cells[0].Value = "doge";
            eu.Rows[7].Cells[0].Value = "lsk";
            eu.Rows[8].Cells[0].Value = "bcc";
            foreach (DataGridViewColumn column in eu.Columns)
            {
                column.ToolTipText = "двойной клик по монете, отобразить кошелек для депозита";
            }

            dv.Rows.Add(7);
            dv.Rows[0].Cells[0].Value = " 0";
            dv.Rows[0].Cells[1].Value = "yobit";
            dv.Rows[0].Cells[3].Value = "0";
            dv.Rows[1].Cells[0].Value = " 1";
            dv.Rows[1].Cells[1].Value = "bittrex";
            dv.Rows[2].Cells[0].Value = " 2";
            dv.Rows[2].Cells[1].Value = "poloniex";
            dv.Rows[3].Cells[0].Value = " 3";
            dv.Rows[3].Cells[1].Value = "hitbtc";
            dv.Rows[4].Cells[0].Value = " 4";
            dv.Rows[4].Cells[1].Value = "livecoin";
            dv.Rows[5].Cells[0].Value = " 5";
            dv.Rows[5].Cells[1].Value = "exmo";
            dv.Rows[6].Cells[0].Value = " 6";
            dv.Rows[6].Cells[1].Value = "cryptopia";
            dv.Rows[7].Cells[0].Value = " 7";
            dv.Rows[7].Cells[1].Value = "wex";

            // The pair list is read from acn first and from the U file cache if that is empty.
            string text = this.acn("https://" + this.az + "/api/3/info");
            if (text == "")
            {
                text = this.U("https://" + this.az + "/api/3/info", 0, "");
            }
            // Close only schedules the form to shut, so this method returns after it; the same holds
            // for the parse failure below.
            if (text == "")
            {
                MessageBox.Show("(секция получить список пар)Error connect https://yobit.net/api/3/info нет соединения с интернетом, возможно программу блокирует антивирус, попробуйте перезапустить программу.");
                this.Close();
                return;
            }
            // The fetched list is written back to the cache under the fixed yobit.net key
            // whichever domain was used.
            this.U("https://yobit.net/api/3/info", 1, text);
            JObject jObject = IT.U;
            try
            {
                jObject = ZL.U(JObject.Parse(text)["pairs"]);
            }
            catch
            {
                MessageBox.Show("(секция получить список пар)Error connect https://yobit.net/api/3/info нет соединения с интернетом, возможно программу блокирует антивирус, попробуйте перезапустить программу.");
                this.Close();
                return;
            }
            // Pairs go to the BTC, USD or RUR list by the first matching suffix, in that order;
            // any other pair is not listed.
            foreach (KeyValuePair<string, JToken> keyValuePair in jObject)
            {
                if (keyValuePair.Key.IndexOf("_btc") != -1)
                {
                    this.ea.Items.Add(keyValuePair.Key);
                }
                else if (keyValuePair.Key.IndexOf("_usd") != -1)
                {
                    this.eb.Items.Add(keyValuePair.Key);
                }
                else if (keyValuePair.Key.IndexOf("_rur") != -1)
                {
                    this.dy.Items.Add(keyValuePair.Key);
                }
            }

            this.ae = "btc_usd";
            string text3 = this.U(this.q + "pair", 0, "");
            if (text3 != "")
            {
                this.ae = text3;
            }
            string text4 = this.ae;
            string[] separator = new string[]
            {
                "_"
            };
            // The saved pair must hold "_", or array[1] throws.
            string[] array = text4.Split(separator, StringSplitOptions.None);
            this.af = array[0];
            this.ag = array[1];
            ez.Columns[0].HeaderText = this.af;
            ez.Columns[1].HeaderText = this.ag;

            ez.Rows.Add(4);
            ez.Rows[0].Cells[1].Value = 0;
            ez.Rows[1].Cells[1].Value = 0;
            ez.Rows[2].Cells[1].Value = 0;
            ez.Rows[3].Cells[1].Value = 0;
            ez.Rows[4].Cells[1].Value = 0;
            ez.Rows[0].Cells[0].Style.BackColor = ZY.U();
            ez.Rows[0].Cells[1].Style.BackColor = DY.U();
            ez.Rows[0].Cells[2].Style.BackColor = CK.U();
            ez.Rows[0].Cells[3].Style.BackColor = GY.U();

            bd.Rows.Add(12);
            bd.Rows[0].Cells[0].Value = "0";
            bd.Rows[0].Cells[1].Value = "pair";
            bd.Rows[0].Cells[2].Value = this.ae;
            bd.Rows[0].Cells[0].Style.BackColor = YK.U();
            bd.Rows[0].Cells[1].Style.BackColor = YK.U();
            bd.Rows[0].Cells[2].Style.BackColor = YK.U();
            bd.Rows[0].Cells[2].Style.Font = new Font("Verdana", 9f, FontStyle.Bold);
            bd.Rows[1].Cells[0].Value = "1";
            bd.Rows[1].Cells[1].Value = "24h high";
            bd.Rows[1].Cells[1].Style.BackColor = DY.U();
            bd.Rows[2].Cells[0].Value = "2";
            bd.Rows[2].Cells[1].Value = "24h avg";
            bd.Rows[3].Cells[0].Value = "3";
            bd.Rows[3].Cells[1].Value = "24h low";
            bd.Rows[3].Cells[1].Style.BackColor = ZY.U();
            bd.Rows[4].Cells[0].Value = "4";
            bd.Rows[4].Cells[1].Value = "vol_l";
            bd.Rows[5].Cells[0].Value = "5";
            bd.Rows[5].Cells[1].Value = "vol_r";
            bd.Rows[6].Cells[0].Value = "6";
            bd.Rows[6].Cells[1].Value = "sell";
            bd.Rows[6].Cells[1].Style.BackColor = DY.U();
            bd.Rows[7].Cells[0].Value = "7";
            bd.Rows[7].Cells[1].Value = "last";
            bd.Rows[8].Cells[0].Value = "8";
            bd.Rows[8].Cells[1].Value = "buy";
            bd.Rows[8].Cells[1].Style.BackColor = ZY.U();
            bd.Rows[9].Cells[0].Value = "9";
            bd.Rows[9].Cells[1].Value = "move";
            bd.Rows[10].Cells[0].Value = "10";
            bd.Rows[10].Cells[1].Value = "update";
            bd.Rows[11].Cells[0].Value = "11";
            bd.Rows[11].Cells[1].Value = "count sell";
            bd.Rows[11].Cells[1].Style.BackColor = DY.U();
            bd.Rows[11].Cells[2].Value = "0";
            bd.Rows[12].Cells[0].Value = "12";
            bd.Rows[12].Cells[1].Value = "count buy";
            bd.Rows[12].Cells[1].Style.BackColor = ZY.U();
            bd.Rows[12].Cells[2].Value = "0";

            // GY.U() marks the default cell whose value BuyButton_Click uses as the spend amount.
            bi.Rows[0].Cells[3].Style.BackColor = GY.U();

            bl.Rows.Add(1);
            bl.Rows[0].Cells[0].Style.BackColor = DY.U();
            bl.Rows[0].Cells[0].Value = "sell";
            bl.Rows[1].Cells[0].Style.BackColor = ZY.U();
            bl.Rows[1].Cells[0].Value = "buy";

            bm.Rows.Add(3);
            bm.Rows[0].Cells[0].Value = "0";
            bm.Rows[0].Cells[1].Value = "api key";
            bm.Rows[1].Cells[0].Value = "1";
            bm.Rows[1].Cells[1].Value = "api sign";
            bm.Rows[2].Cells[0].Value = "2";
            bm.Rows[2].Cells[1].Value = "bot start";
            bm.Rows[3].Cells[0].Value = "3";
            bm.Rows[3].Cells[1].Value = "bot stop";
            bm.Rows[2].Cells[2].Value = this.q.Replace("_", " ");
            this.loadApi();
            // The balances grid needs its rows before M and he fill it.
            bq.Rows.Add(12);
            this.setempty();
            this.he();
            try
            {
                this.bw.Text = File.ReadAllText(this.v + "\\" + this.q + "bloknot1.txt");
            }
            catch
            {
            }
            try
            {
                this.dt.Text = File.ReadAllText(this.v + "\\" + this.q + "bloknot2.txt");
            }
            catch
            {
            }
            this.be.Enabled = true;
        }

        private void CooldownTimer_Tick(object sender, EventArgs e)
        {
            // ay holds its value only while the countdown is running; when ax hits zero it is
            // reset on each tick.
            if (this.ax <= 0)
            {
                this.ay = 0.0;
                return;
            }
            if (this.ax > 0)
            {
                this.ax--;
            }
        }

        private void OpenFolder_Click(object sender, EventArgs e)
        {
            Process.Start(this.v);
        }

        private void PercentTrackBar_Scroll(object sender, EventArgs e)
        {
            this.cm.Text = (Convert.ToDouble(this.cl.Value) / 100.0) + " %";
        }

        private void CancelOldOrders_Click(object sender, EventArgs e)
        {
            if (bt.Rows.Count == -1)
            {
                return;
            }
            int threshold = this.w;
            string period = this.ej.Text;
            if (period.IndexOf(" h") != -1)
            {
                period = period.Replace(" h", "");
                // Cutoff in seconds: with w as the current time, "2 h" gives w - 7200 and "15 min"
                // gives w - 900; any other text leaves the cutoff at w, so every order older than
                // now qualifies.
                threshold = this.w - Convert.ToInt32(period) * 3600;
            }
            if (period.IndexOf(" min") != -1)
            {
                period = period.Replace(" min", "");
                threshold = this.w - Convert.ToInt32(period) * 60;
            }
            // Stops before the last row, the grid's blank new-row; a null id or time ends the
            // whole loop instead of skipping the row.
            for (int row = 0; row < bt.Rows.Count - 1; row++)
            {
                if (bt.Rows[row].Cells[4].Value == null)
                {
                    return;
                }
                if (bt.Rows[row].Cells[5].Value == null)
                {
                    return;
                }
                if (Convert.ToInt32(bt.Rows[row].Cells[5].Value) < threshold)
                {
                    long orderId = Convert.ToInt64(bt.Rows[row].Cells[4].Value);
                    string parameters = string.Format("CancelOrder&order_id={0}", orderId);
                    // The local row is removed from the [ord] table before the cancel request goes
                    // out, so it is gone even when the exchange rejects the cancel.
                    this.z.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
                    this.z.Parameters.Clear();
                    this.z.Parameters.AddWithValue("@order_id", orderId);
                    this.z.ExecuteNonQuery();
                    this.z.Parameters.Clear();
                    string response = C(parameters);
                    readData(response);
                    // H runs after every cancel while the loop keeps reading bt by index.
                    this.setord();
                }
            }
        }

        private void RurPairs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the other lists keeps only one pair list selected; setting SelectedIndex to
            // -1 fires their handlers too, which clear again and return on a null SelectedItem.
            this.dx.SelectedIndex = -1;
            this.ea.SelectedIndex = -1;
            this.eb.SelectedIndex = -1;
            if (bd.Rows[0].Cells[1].Value == null || this.dy.SelectedItem == null)
            {
                return;
            }
            this.SelectPair(Convert.ToString(this.dy.SelectedItem));
        }

        private void ExtraPairs_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ea.SelectedIndex = -1;
            this.eb.SelectedIndex = -1;
            this.dy.SelectedIndex = -1;
            if (bd.Rows[0].Cells[1].Value == null || this.dx.SelectedItem == null)
            {
                return;
            }
            this.SelectPair(Convert.ToString(this.dx.SelectedItem));
        }

        private void ResetColors_Click(object sender, EventArgs e)
        {
            for (int column = 0; column < 9; column++)
            {
                bi.Rows[0].Cells[column].Style.BackColor = EY.U();
            }
            // Puts back the same default spend cell that the form load marks.
            bi.Rows[0].Cells[3].Style.BackColor = GY.U();
            for (int column = 0; column < 9; column++)
            {
                bl.Rows[0].Cells[column].Style.BackColor = EY.U();
                bl.Rows[1].Cells[column].Style.BackColor = EY.U();
            }
            this.cl.Value = 50;
            bl.Rows[0].Cells[4].Style.BackColor = DY.U();
            bl.Rows[1].Cells[4].Style.BackColor = ZY.U();
        }

        private void AmountTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else if (e.KeyChar <= '/' || e.KeyChar >= ':')
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        private void ComparePrice_Click(object sender, EventArgs e)
        {
            a state = new a();
            state.jb = this;
            MessageBox.Show("LTC donation  LExampleDonationAddress00000000000");
            state.ja = "";
            bool found = false;
            this.Invoke(new Action(state.U));
            if (state.ja == "")
            {
                dv.Rows[1].Cells[2].Value = "error";
                dv.Rows[1].Cells[3].Value = "-";
                return;
            }
            try
            {
                // Names are normalised to the local format, so "BTC-USDT" becomes "btc_usd" and a
                // Bittrex name is the reverse of this bot's pair, which is why ag comes first in
                // the comparison below.
                state.ja = state.ja.ToLower().Replace("-", "_").Replace("usdt", "usd");
                foreach (JToken market in JObject.Parse(state.ja)["result"])
                {
                    if (this.ag + "_" + this.af == Convert.ToString(market["marketname"]))
                    {
                        double last = Convert.ToDouble(market["last"]);
                        double percent;
                        // The sign shows how far the local price ah is above or below the other
                        // market: 110 here against 100 there shows "-10.0"; equal prices leave the
                        // old percent in place.
                        if (this.ah > last)
                        {
                            percent = (this.ah / last - 1d) * 100d;
                            dv.Rows[1].Cells[3].Value = "-" + percent.ToString("0.0");
                        }
                        if (this.ah < last)
                        {
                            percent = (last / this.ah - 1d) * 100d;
                            dv.Rows[1].Cells[3].Value = percent.ToString("0.0");
                        }
                        dv.Rows[1].Cells[2].Value = last.ToString("0.00000000");
                        found = true;
                        break;
                    }
                }
            }
            catch
            {
            }
            if (!found)
            {
                dv.Rows[1].Cells[2].Value = "no pair";
                dv.Rows[1].Cells[3].Value = "-";
            }
        }
    }
}
