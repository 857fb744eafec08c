/*
 * Fills a comparison grid with other exchanges' prices, keeps the four pair pickers exclusive,
 * filters numeric input, cancels stale sell orders on a timer, places buys from rate links,
 * fetches deposit addresses and opens side windows. Each compare handler creates a ticker request
 * and sets its owner to this form. It runs Fetch through Invoke and reads the JSON text left in
 * answer. It then lowercases that text and rewrites symbol spellings to match currentPair. Finally
 * it writes the matching last price and its percent gap from lastRate into its own row of
 * gridCompare.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace A
{
	public sealed partial class MainForm : Form
	{
		/// <summary>
		/// Compares the current pair's last price from a JSON array of tickers against lastRate and
		/// fills row 4 of gridCompare: column 2 gets the price, column 3 the signed percent gap.
		/// </summary>
		private void button9_Click(object sender, EventArgs e)
		{
			LivecoinTicker request = new LivecoinTicker();
			request.owner = this;
			// MessageBox.Show is modal, so the fetch below starts only after the user closes the
			// box.
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			// answer is cleared first so that an empty string after Fetch can be read as a failed
			// request.
			request.answer = "";
			int found = 0;
			// Invoke called from the UI thread runs Fetch synchronously, so answer is final when
			// the next line reads it.
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[4].Cells[2].Value = "error";
				this.gridCompare.Rows[4].Cells[3].Value = "-";
				return;
			}
			// The rewrite runs over the whole JSON text, so symbols take currentPair's form:
			// "LTC/USDT" becomes "ltc_usd".
			request.answer = request.answer.ToLower().Replace("/", "_").Replace("usdt", "usd");
			try
			{
				// Any parse or conversion error is swallowed by the empty catch, leaving found at
				// 0 so the row shows "no pair".
				foreach (JToken ticker in JArray.Parse(request.answer))
				{
					if (this.currentPair == Convert.ToString(ticker["symbol"]))
					{
						double price = Convert.ToDouble(ticker["last"]);
						// A zero price is skipped without breaking, so the search goes on and ends
						// as "no pair" unless a later entry matches with a nonzero price.
						if (price != 0d)
						{
							double percent;
							// The gap is the larger rate over the smaller, with a minus sign when
							// lastRate is higher: lastRate 110, price 100 gives (1.1 - 1) * 100 =
							// "-10.0"; lastRate 100, price 110 gives "10.0". When the two are
							// equal neither branch runs and column 3 keeps its previous text.
							if (this.lastRate > price)
							{
								percent = (this.lastRate / price - 1d) * 100d;
								this.gridCompare.Rows[4].Cells[3].Value = "-" + percent.ToString("0.0");
							}
							if (this.lastRate < price)
							{
								percent = (price / this.lastRate - 1d) * 100d;
								this.gridCompare.Rows[4].Cells[3].Value = percent.ToString("0.0");
							}
							this.gridCompare.Rows[4].Cells[2].Value = price.ToString("0.00000000");
							found = 1;
							break;
						}
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[4].Cells[2].Value = "no pair";
				this.gridCompare.Rows[4].Cells[3].Value = "-";
			}
		}

		/// <summary>
		/// Same compare flow as button9_Click, but over a JSON object keyed by pair name, filling
		/// row 2.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)
		{
			PoloniexTicker request = new PoloniexTicker();
			request.owner = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.answer = "";
			int found = 0;
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[2].Cells[2].Value = "error";
				this.gridCompare.Rows[2].Cells[3].Value = "-";
				return;
			}
			request.answer = request.answer.ToLower().Replace("usdt", "usd");
			try
			{
				JObject tickers = JObject.Parse(request.answer);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					// Keys here are matched as quoteCoin then baseCoin, the reverse of the
					// baseCoin_quoteCoin order used for labels in button3_Click.
					if (this.quoteCoin + "_" + this.baseCoin == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last"]);
						double percent;
						if (this.lastRate > price)
						{
							percent = (this.lastRate / price - 1d) * 100d;
							this.gridCompare.Rows[2].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.lastRate < price)
						{
							percent = (price / this.lastRate - 1d) * 100d;
							this.gridCompare.Rows[2].Cells[3].Value = percent.ToString("0.0");
						}
						this.gridCompare.Rows[2].Cells[2].Value = price.ToString("0.00000000");
						found = 1;
						break;
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[2].Cells[2].Value = "no pair";
				this.gridCompare.Rows[2].Cells[3].Value = "-";
			}
		}

		/// <summary>
		/// Same keyed compare flow for row 5; the key must equal currentPair and the price is read
		/// from "last_trade".
		/// </summary>
		private void button10_Click(object sender, EventArgs e)
		{
			ExmoTicker request = new ExmoTicker();
			request.owner = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.answer = "";
			int found = 0;
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[5].Cells[2].Value = "error";
				this.gridCompare.Rows[5].Cells[3].Value = "-";
				return;
			}
			// "rub" is rewritten to "rur" so keys such as "btc_rub" match a currentPair ending in
			// "rur".
			request.answer = request.answer.ToLower().Replace("rub", "rur");
			try
			{
				JObject tickers = JObject.Parse(request.answer);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.currentPair == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last_trade"]);
						double percent;
						if (this.lastRate > price)
						{
							percent = (this.lastRate / price - 1d) * 100d;
							this.gridCompare.Rows[5].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.lastRate < price)
						{
							percent = (price / this.lastRate - 1d) * 100d;
							this.gridCompare.Rows[5].Cells[3].Value = percent.ToString("0.0");
						}
						this.gridCompare.Rows[5].Cells[2].Value = price.ToString("0.00000000");
						found = 1;
						break;
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[5].Cells[2].Value = "no pair";
				this.gridCompare.Rows[5].Cells[3].Value = "-";
			}
		}

		/// <summary>
		/// Same compare flow for row 6, scanning the array under "data" and matching each entry's
		/// "label".
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			CryptopiaTicker request = new CryptopiaTicker();
			request.owner = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.answer = "";
			int found = 0;
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[6].Cells[2].Value = "error";
				this.gridCompare.Rows[6].Cells[3].Value = "-";
				return;
			}
			request.answer = request.answer.ToLower().Replace("/", "_").Replace("usdt", "usd");
			try
			{
				foreach (JToken ticker in JObject.Parse(request.answer)["data"])
				{
					// After the rewrite a label like "LTC/BTC" reads "ltc_btc", which is compared
					// with baseCoin + "_" + quoteCoin.
					if (this.baseCoin + "_" + this.quoteCoin == Convert.ToString(ticker["label"]))
					{
						double price = Convert.ToDouble(ticker["lastprice"]);
						double percent;
						if (this.lastRate > price)
						{
							percent = (this.lastRate / price - 1d) * 100d;
							this.gridCompare.Rows[6].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.lastRate < price)
						{
							percent = (price / this.lastRate - 1d) * 100d;
							this.gridCompare.Rows[6].Cells[3].Value = percent.ToString("0.0");
						}
						this.gridCompare.Rows[6].Cells[2].Value = price.ToString("0.00000000");
						found = 1;
						break;
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[6].Cells[2].Value = "no pair";
				this.gridCompare.Rows[6].Cells[3].Value = "-";
			}
		}

		/// <summary>
		/// Same keyed compare flow for row 7, without a message box; row 7 is also written by
		/// button6_Click, so whichever runs last sets what is shown.
		/// </summary>
		private void button4_Click(object sender, EventArgs e)
		{
			CcexTicker request = new CcexTicker();
			request.owner = this;
			request.answer = "";
			int found = 0;
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[7].Cells[2].Value = "error";
				this.gridCompare.Rows[7].Cells[3].Value = "-";
				return;
			}
			// Dashes become underscores so a key like "LTC-BTC" reads "ltc_btc" and can equal
			// currentPair.
			request.answer = request.answer.ToLower().Replace("-", "_");
			try
			{
				JObject tickers = JObject.Parse(request.answer);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.currentPair == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["lastprice"]);
						double percent;
						if (this.lastRate > price)
						{
							percent = (this.lastRate / price - 1d) * 100d;
							this.gridCompare.Rows[7].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.lastRate < price)
						{
							percent = (price / this.lastRate - 1d) * 100d;
							this.gridCompare.Rows[7].Cells[3].Value = percent.ToString("0.0");
						}
						this.gridCompare.Rows[7].Cells[2].Value = price.ToString("0.00000000");
						found = 1;
						break;
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[7].Cells[2].Value = "no pair";
				this.gridCompare.Rows[7].Cells[3].Value = "-";
			}
		}

		/// <summary>
		/// Same keyed compare flow for row 3, where keys carry no separator.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			HitbtcTicker request = new HitbtcTicker();
			request.owner = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.answer = "";
			int found = 0;
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[3].Cells[2].Value = "error";
				this.gridCompare.Rows[3].Cells[3].Value = "-";
				return;
			}
			request.answer = request.answer.ToLower();
			// currentPair "ltc_usd" becomes "ltcusd" to match keys written without an underscore.
			string pairName = this.currentPair.Replace("_", "");
			try
			{
				JObject tickers = JObject.Parse(request.answer);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (pairName == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last"]);
						double percent;
						if (this.lastRate > price)
						{
							percent = (this.lastRate / price - 1d) * 100d;
							this.gridCompare.Rows[3].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.lastRate < price)
						{
							percent = (price / this.lastRate - 1d) * 100d;
							this.gridCompare.Rows[3].Cells[3].Value = percent.ToString("0.0");
						}
						// Unlike the other compare handlers, column 2 gets the token text as
						// received (lowercased) instead of a price formatted to eight decimals.
						this.gridCompare.Rows[3].Cells[2].Value = Convert.ToString(tickers[pair.Key]["last"]);
						found = 1;
						break;
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[3].Cells[2].Value = "no pair";
				this.gridCompare.Rows[3].Cells[3].Value = "-";
			}
		}

		private void nothing1(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void nothing2(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Copies the status line text into the average price box whenever the status line is
		/// validated.
		/// </summary>
		private void txtStatusLine_Validating(object sender, EventArgs e)
		{
			this.txtAveragePrice.Text = this.txtStatusLine.Text;
		}

		/// <summary>
		/// Selecting in any of the four pair combos clears the other three; clearing sets their
		/// index to -1, so their own handlers hit the guard and do not call SelectPair again.
		/// </summary>
		private void cmbRurPairs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbRurPairs.SelectedIndex != -1)
			{
				this.cmbUsdPairs.SelectedIndex = -1;
				this.cmbOtherPairs.SelectedIndex = -1;
				this.cmbBtcPairs.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.cmbRurPairs.SelectedItem));
			}
		}

		private void cmbUsdPairs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbUsdPairs.SelectedIndex != -1)
			{
				this.cmbRurPairs.SelectedIndex = -1;
				this.cmbOtherPairs.SelectedIndex = -1;
				this.cmbBtcPairs.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.cmbUsdPairs.SelectedItem));
			}
		}

		private void cmbOtherPairs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbOtherPairs.SelectedIndex != -1)
			{
				this.cmbUsdPairs.SelectedIndex = -1;
				this.cmbRurPairs.SelectedIndex = -1;
				this.cmbBtcPairs.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.cmbOtherPairs.SelectedItem));
			}
		}

		private void cmbBtcPairs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbBtcPairs.SelectedIndex != -1)
			{
				this.cmbUsdPairs.SelectedIndex = -1;
				this.cmbRurPairs.SelectedIndex = -1;
				this.cmbOtherPairs.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.cmbBtcPairs.SelectedItem));
			}
		}

		/// <summary>
		/// Allows '.', the digits '0' to '9' (the codes strictly between '/' and ':') and backspace
		/// (code 8); any other key is marked handled and never reaches the box. The three key
		/// handlers below apply the same rule.
		/// </summary>
		private void txtMaxPrice_KeyPress(object sender, KeyPressEventArgs e)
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

		private void txtSellLimitAmount_KeyPress(object sender, KeyPressEventArgs e)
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

		private void txtStatusLine_KeyPress(object sender, KeyPressEventArgs e)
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

		private void txtAveragePrice_KeyPress(object sender, KeyPressEventArgs e)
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

		/// <summary>
		/// Replaces whatever was typed with 0.0001 / lastRate, raised to at least 0.0001: lastRate
		/// 0.5 gives 0.00020000, while lastRate 2 gives 0.00005, which is raised to 0.00010000.
		/// </summary>
		private void txtSellLimitAmount_Leave(object sender, EventArgs e)
		{
			double amount = 0.0001 / this.lastRate;
			if (amount < 0.0001)
			{
				amount = 0.0001;
			}
			this.txtSellLimitAmount.Text = amount.ToString("0.00000000");
		}

		/// <summary>
		/// The combo text "никогда" turns the cancel timer off; any other choice turns it on, and
		/// the tick handler reads the interval from the text.
		/// </summary>
		private void cmbCancelBuysAfter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbCancelBuysAfter.Text == "никогда")
			{
				this.timerCancelBuys.Enabled = false;
				return;
			}
			if (!this.timerCancelBuys.Enabled)
			{
				this.timerCancelBuys.Enabled = true;
			}
		}

		private void cmbCancelSellsAfter_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbCancelSellsAfter.Text == "никогда")
			{
				this.timerCancelSells.Enabled = false;
				return;
			}
			if (!this.timerCancelSells.Enabled)
			{
				this.timerCancelSells.Enabled = true;
			}
		}

		/// <summary>
		/// Cancels each sell order whose time in column 5 is older than the chosen interval,
		/// deleting it from the local [ord] table and sending CancelOrder through CallTradeApi.
		/// </summary>
		private void timerCancelSells_Tick(object sender, EventArgs e)
		{
			if (this.gridSellOrders.Rows.Count == -1)
			{
				return;
			}
			// Text "2 h" gives cutoff = nowSeconds - 7200 and "30 min" gives nowSeconds - 1800;
			// with neither suffix the cutoff stays at nowSeconds.
			int cutoff = this.nowSeconds;
			string interval = this.cmbCancelSellsAfter.Text;
			if (interval.IndexOf(" h") != -1)
			{
				interval = interval.Replace(" h", "");
				cutoff = this.nowSeconds - Convert.ToInt32(interval) * 3600;
			}
			if (interval.IndexOf(" min") != -1)
			{
				interval = interval.Replace(" min", "");
				cutoff = this.nowSeconds - Convert.ToInt32(interval) * 60;
			}
			// The last grid row is excluded, and a null order id or time in any row ends the whole
			// scan rather than skipping that row.
			for (int row = 0; row < this.gridSellOrders.Rows.Count - 1; row++)
			{
				if (this.gridSellOrders.Rows[row].Cells[4].Value == null)
				{
					return;
				}
				if (this.gridSellOrders.Rows[row].Cells[5].Value == null)
				{
					return;
				}
				if (Convert.ToInt32(this.gridSellOrders.Rows[row].Cells[5].Value) < cutoff)
				{
					long orderId = Convert.ToInt64(this.gridSellOrders.Rows[row].Cells[4].Value);
					string command = string.Format("CancelOrder&order_id={0}", orderId);
					this.sqlCommand.Parameters.Clear();
					// The local row is deleted before the API call, so it is gone whatever the
					// response turns out to be.
					this.sqlCommand.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
					this.sqlCommand.Parameters.AddWithValue("@order_id", orderId);
					this.sqlCommand.ExecuteNonQuery();
					this.sqlCommand.Parameters.Clear();
					// The response goes to readData and then setord is called, in that order, once
					// per cancelled order.
					string response = this.CallTradeApi(command);
					this.readData(response);
					this.setord();
				}
			}
		}

		/// <summary>
		/// Each buy link highlights a sell price column and then buys at a rate from row 0 of
		/// gridRates: button11 uses column 1, markdown4 and markdown5 column 2, markdown6 column 3.
		/// </summary>
		private void button11_Click(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(4);
			this.BuyAtPrice(Convert.ToDouble(this.gridRates.Rows[0].Cells[1].Value), 0d);
		}

		private void markdown4_LinkClicked(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(5);
			this.BuyAtPrice(Convert.ToDouble(this.gridRates.Rows[0].Cells[2].Value), 0d);
		}

		private void markdown5_LinkClicked(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(6);
			this.BuyAtPrice(Convert.ToDouble(this.gridRates.Rows[0].Cells[2].Value), 0d);
		}

		/// <summary>
		/// Places a buy order for the current pair with amount total / price passed through
		/// FloorTo8, sending both rate and amount at eight decimals.
		/// </summary>
		private void BuyAtPrice(double price = 0d, double total = 0d)
		{
			// Any exception, such as a non-numeric cell, is swallowed, so no order is sent and
			// nothing is shown.
			try
			{
				// With total 0, the amount to spend comes from the first yellow cell in row 0 of
				// gridDeposit; if none is yellow, total stays 0 and so does the amount. Example:
				// total 1 at price 0.25 gives total / price = 4.
				if (total == 0d)
				{
					for (int column = 0; column < this.gridDeposit.ColumnCount; column++)
					{
						if (this.gridDeposit.Rows[0].Cells[column].Style.BackColor == Color.Yellow)
						{
							total = Convert.ToDouble(this.gridDeposit.Rows[0].Cells[column].Value);
							break;
						}
					}
				}
				double amount = this.FloorTo8(total / price);
				string command = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", this.currentPair, price.ToString("0.00000000"), amount.ToString("0.00000000"));
				string response = this.CallTradeApi(command);
				this.readData(response);
			}
			catch
			{
			}
		}

		private void markdown6_LinkClicked(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(8);
			this.BuyAtPrice(Convert.ToDouble(this.gridRates.Rows[0].Cells[3].Value), 0d);
		}

		private void gridRates_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
		}

		private void gridCompare_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Clicking a row copies its deposit address to the clipboard, fetching the address first
		/// when column 1 is empty.
		/// </summary>
		private void gridDepositAddresses_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for header clicks, which are ignored.
			if (e.RowIndex >= 0)
			{
				if (this.gridDepositAddresses.Rows[e.RowIndex].Cells[1].Value != null)
				{
					Clipboard.SetText(Convert.ToString(this.gridDepositAddresses.Rows[e.RowIndex].Cells[1].Value));
					return;
				}
				// The coin name from column 0 is trimmed and upper-cased: " ltc " becomes "LTC".
				string command = string.Format("GetDepositAddress&coinName={0}", Convert.ToString(this.gridDepositAddresses.Rows[e.RowIndex].Cells[0].Value).Trim().ToUpperInvariant());
				string response = this.CallTradeApi(command);
				if (response == "")
				{
					// An empty response clears the form title and leaves the cell empty, so the
					// next click asks again.
					this.Text = "";
					return;
				}
				try
				{
					JObject result = JObject.Parse(response);
					// Storing the address in column 1 lets later clicks copy it without another
					// API call.
					this.gridDepositAddresses.Rows[e.RowIndex].Cells[1].Value = Convert.ToString(result["return"]["address"]);
					Clipboard.SetText(Convert.ToString(this.gridDepositAddresses.Rows[e.RowIndex].Cells[1].Value));
				}
				catch
				{
					this.Text = "";
				}
			}
		}

		/// <summary>
		/// Keeps the header of gridRates column 6 equal to the combo's text as it is edited.
		/// </summary>
		private void cmbRateHeader_TextChanged(object sender, EventArgs e)
		{
			this.gridRates.Columns[6].HeaderText = this.cmbRateHeader.Text;
		}

		/// <summary>
		/// Opens the chart window unless a form titled "График" is already open; BeginInvoke queues
		/// OpenChart to run after this handler returns.
		/// </summary>
		private void chartMenu_Click(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			int isOpen = 0;
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == "График")
				{
					isOpen = 1;
				}
			}
			if (isOpen == 1)
			{
				return;
			}
			this.BeginInvoke(new Action(WindowOpener.Instance.OpenChart));
		}

		private void txtConsole_MouseClick(object sender, MouseEventArgs e)
		{
		}

		/// <summary>
		/// Opens a new order book window only when no open form has the title "Order book".
		/// </summary>
		private void orderBookMenu_Click(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			int isOpen = 0;
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == "Order book")
				{
					isOpen = 1;
				}
			}
			if (isOpen == 0)
			{
				new OrderBookForm().Show();
			}
		}

		/// <summary>
		/// Opens a new trade history window only when no open form has the title "Trade history".
		/// </summary>
		private void tradeHistoryMenu_Click(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			int isOpen = 0;
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == "Trade history")
				{
					isOpen = 1;
				}
			}
			if (isOpen == 0)
			{
				new TradeHistoryForm().Show();
			}
		}

		/// <summary>
		/// Queues WindowOpener.Instance.OpenTelegram through BeginInvoke unless a form titled
		/// "telegram" is already open.
		/// </summary>
		private void telegramMenu_Click(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			int isOpen = 0;
			foreach (Form form in Application.OpenForms)
			{
				if (form.Text == "telegram")
				{
					isOpen = 1;
				}
			}
			if (isOpen == 1)
			{
				return;
			}
			this.BeginInvoke(new Action(WindowOpener.Instance.OpenTelegram));
		}

		/// <summary>
		/// Same keyed compare flow, filling row 7 from the "last" field.
		/// </summary>
		private void button6_Click(object sender, EventArgs e)
		{
			WexTicker request = new WexTicker();
			request.owner = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.answer = "";
			int found = 0;
			this.Invoke(new Action(request.Fetch));
			if (request.answer == "")
			{
				this.gridCompare.Rows[7].Cells[2].Value = "error";
				this.gridCompare.Rows[7].Cells[3].Value = "-";
				return;
			}
			// "dsh" and "bch" are rewritten to "dash" and "bcc" across the text, so a key like
			// "dsh_btc" reads "dash_btc" and can equal currentPair.
			request.answer = request.answer.ToLower().Replace("dsh", "dash").Replace("bch", "bcc");
			try
			{
				JObject tickers = JObject.Parse(request.answer);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.currentPair == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last"]);
						double percent;
						if (this.lastRate > price)
						{
							percent = (this.lastRate / price - 1d) * 100d;
							this.gridCompare.Rows[7].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.lastRate < price)
						{
							percent = (price / this.lastRate - 1d) * 100d;
							this.gridCompare.Rows[7].Cells[3].Value = percent.ToString("0.0");
						}
						this.gridCompare.Rows[7].Cells[2].Value = price.ToString("0.00000000");
						found = 1;
						break;
					}
				}
			}
			catch
			{
			}
			if (found == 0)
			{
				this.gridCompare.Rows[7].Cells[2].Value = "no pair";
				this.gridCompare.Rows[7].Cells[3].Value = "-";
			}
		}
	}
}
