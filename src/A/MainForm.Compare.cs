using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace A
{
	public sealed partial class A : Form
	{
		[DllImport("user32.dll", CharSet = CharSet.Unicode, EntryPoint = "GetKeyState")]
		public static extern short U(Keys vkey);

		private void button9_Click(object sender, EventArgs e)
		{
			A.b request = new A.b();
			request.jd = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.jc = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.jc == "")
			{
				this.dv.Rows[4].Cells[2].Value = "error";
				this.dv.Rows[4].Cells[3].Value = "-";
				return;
			}
			request.jc = request.jc.ToLower().Replace("/", "_").Replace("usdt", "usd");
			try
			{
				foreach (JToken ticker in JArray.Parse(request.jc))
				{
					if (this.ae == Convert.ToString(ticker["symbol"]))
					{
						double price = Convert.ToDouble(ticker["last"]);
						if (price != 0d)
						{
							double percent;
							if (this.ah > price)
							{
								percent = (this.ah / price - 1d) * 100d;
								this.dv.Rows[4].Cells[3].Value = "-" + percent.ToString("0.0");
							}
							if (this.ah < price)
							{
								percent = (price / this.ah - 1d) * 100d;
								this.dv.Rows[4].Cells[3].Value = percent.ToString("0.0");
							}
							this.dv.Rows[4].Cells[2].Value = price.ToString("0.00000000");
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
				this.dv.Rows[4].Cells[2].Value = "no pair";
				this.dv.Rows[4].Cells[3].Value = "-";
			}
		}

		private void button8_Click(object sender, EventArgs e)
		{
			A.c request = new A.c();
			request.jf = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.je = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.je == "")
			{
				this.dv.Rows[2].Cells[2].Value = "error";
				this.dv.Rows[2].Cells[3].Value = "-";
				return;
			}
			request.je = request.je.ToLower().Replace("usdt", "usd");
			try
			{
				JObject tickers = JObject.Parse(request.je);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.ag + "_" + this.af == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last"]);
						double percent;
						if (this.ah > price)
						{
							percent = (this.ah / price - 1d) * 100d;
							this.dv.Rows[2].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.ah < price)
						{
							percent = (price / this.ah - 1d) * 100d;
							this.dv.Rows[2].Cells[3].Value = percent.ToString("0.0");
						}
						this.dv.Rows[2].Cells[2].Value = price.ToString("0.00000000");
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
				this.dv.Rows[2].Cells[2].Value = "no pair";
				this.dv.Rows[2].Cells[3].Value = "-";
			}
		}

		private void buttonXX3_Click(object sender, EventArgs e)
		{
			A.d request = new A.d();
			request.jh = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.jg = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.jg == "")
			{
				this.dv.Rows[5].Cells[2].Value = "error";
				this.dv.Rows[5].Cells[3].Value = "-";
				return;
			}
			request.jg = request.jg.ToLower().Replace("rub", "rur");
			try
			{
				JObject tickers = JObject.Parse(request.jg);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.ae == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last_trade"]);
						double percent;
						if (this.ah > price)
						{
							percent = (this.ah / price - 1d) * 100d;
							this.dv.Rows[5].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.ah < price)
						{
							percent = (price / this.ah - 1d) * 100d;
							this.dv.Rows[5].Cells[3].Value = percent.ToString("0.0");
						}
						this.dv.Rows[5].Cells[2].Value = price.ToString("0.00000000");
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
				this.dv.Rows[5].Cells[2].Value = "no pair";
				this.dv.Rows[5].Cells[3].Value = "-";
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			A.e request = new A.e();
			request.jj = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.ji = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.ji == "")
			{
				this.dv.Rows[6].Cells[2].Value = "error";
				this.dv.Rows[6].Cells[3].Value = "-";
				return;
			}
			request.ji = request.ji.ToLower().Replace("/", "_").Replace("usdt", "usd");
			try
			{
				foreach (JToken ticker in JObject.Parse(request.ji)["data"])
				{
					if (this.af + "_" + this.ag == Convert.ToString(ticker["label"]))
					{
						double price = Convert.ToDouble(ticker["lastprice"]);
						double percent;
						if (this.ah > price)
						{
							percent = (this.ah / price - 1d) * 100d;
							this.dv.Rows[6].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.ah < price)
						{
							percent = (price / this.ah - 1d) * 100d;
							this.dv.Rows[6].Cells[3].Value = percent.ToString("0.0");
						}
						this.dv.Rows[6].Cells[2].Value = price.ToString("0.00000000");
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
				this.dv.Rows[6].Cells[2].Value = "no pair";
				this.dv.Rows[6].Cells[3].Value = "-";
			}
		}

		private void button4_Click(object sender, EventArgs e)
		{
			A.f request = new A.f();
			request.jl = this;
			request.jk = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.jk == "")
			{
				this.dv.Rows[7].Cells[2].Value = "error";
				this.dv.Rows[7].Cells[3].Value = "-";
				return;
			}
			request.jk = request.jk.ToLower().Replace("-", "_");
			try
			{
				JObject tickers = JObject.Parse(request.jk);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.ae == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["lastprice"]);
						double percent;
						if (this.ah > price)
						{
							percent = (this.ah / price - 1d) * 100d;
							this.dv.Rows[7].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.ah < price)
						{
							percent = (price / this.ah - 1d) * 100d;
							this.dv.Rows[7].Cells[3].Value = percent.ToString("0.0");
						}
						this.dv.Rows[7].Cells[2].Value = price.ToString("0.00000000");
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
				this.dv.Rows[7].Cells[2].Value = "no pair";
				this.dv.Rows[7].Cells[3].Value = "-";
			}
		}

		private void button5_Click(object sender, EventArgs e)
		{
			A.g request = new A.g();
			request.jt = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.js = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.js == "")
			{
				this.dv.Rows[3].Cells[2].Value = "error";
				this.dv.Rows[3].Cells[3].Value = "-";
				return;
			}
			request.js = request.js.ToLower();
			string pairName = this.ae.Replace("_", "");
			try
			{
				JObject tickers = JObject.Parse(request.js);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (pairName == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last"]);
						double percent;
						if (this.ah > price)
						{
							percent = (this.ah / price - 1d) * 100d;
							this.dv.Rows[3].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.ah < price)
						{
							percent = (price / this.ah - 1d) * 100d;
							this.dv.Rows[3].Cells[3].Value = percent.ToString("0.0");
						}
						this.dv.Rows[3].Cells[2].Value = Convert.ToString(tickers[pair.Key]["last"]);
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
				this.dv.Rows[3].Cells[2].Value = "no pair";
				this.dv.Rows[3].Cells[3].Value = "-";
			}
		}

		private void nothing1(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void nothing2(object sender, EventArgs e)
		{
		}

		private void dNewMaxField_Validating(object sender, EventArgs e)
		{
			this.ch.Text = this.cu.Text;
		}

		private void dy_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dy.SelectedIndex != -1)
			{
				this.eb.SelectedIndex = -1;
				this.dx.SelectedIndex = -1;
				this.ea.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.dy.SelectedItem));
			}
		}

		private void eb_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.eb.SelectedIndex != -1)
			{
				this.dy.SelectedIndex = -1;
				this.dx.SelectedIndex = -1;
				this.ea.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.eb.SelectedItem));
			}
		}

		private void dx_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dx.SelectedIndex != -1)
			{
				this.eb.SelectedIndex = -1;
				this.dy.SelectedIndex = -1;
				this.ea.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.dx.SelectedItem));
			}
		}

		private void ea_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ea.SelectedIndex != -1)
			{
				this.eb.SelectedIndex = -1;
				this.dy.SelectedIndex = -1;
				this.dx.SelectedIndex = -1;
				this.SelectPair(Convert.ToString(this.ea.SelectedItem));
			}
		}

		private void pL_KeyPress(object sender, KeyPressEventArgs e)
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

		private void pL1_KeyPress(object sender, KeyPressEventArgs e)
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

		private void dNewCountField_KeyPress(object sender, KeyPressEventArgs e)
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

		private void amountField_KeyPress(object sender, KeyPressEventArgs e)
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

		private void pL1_Leave(object sender, EventArgs e)
		{
			double amount = 0.0001 / this.ah;
			if (amount < 0.0001)
			{
				amount = 0.0001;
			}
			this.ec.Text = amount.ToString("0.00000000");
		}

		private void ej_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ej.Text == "никогда")
			{
				this.cs.Enabled = false;
				return;
			}
			if (!this.cs.Enabled)
			{
				this.cs.Enabled = true;
			}
		}

		private void ek_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ek.Text == "никогда")
			{
				this.ep.Enabled = false;
				return;
			}
			if (!this.ep.Enabled)
			{
				this.ep.Enabled = true;
			}
		}

		private void ep_Tick(object sender, EventArgs e)
		{
			if (this.bs.Rows.Count == -1)
			{
				return;
			}
			int cutoff = this.w;
			string interval = this.ek.Text;
			if (interval.IndexOf(" h") != -1)
			{
				interval = interval.Replace(" h", "");
				cutoff = this.w - Convert.ToInt32(interval) * 3600;
			}
			if (interval.IndexOf(" min") != -1)
			{
				interval = interval.Replace(" min", "");
				cutoff = this.w - Convert.ToInt32(interval) * 60;
			}
			for (int row = 0; row < this.bs.Rows.Count - 1; row++)
			{
				if (this.bs.Rows[row].Cells[4].Value == null)
				{
					return;
				}
				if (this.bs.Rows[row].Cells[5].Value == null)
				{
					return;
				}
				if (Convert.ToInt32(this.bs.Rows[row].Cells[5].Value) < cutoff)
				{
					long orderId = Convert.ToInt64(this.bs.Rows[row].Cells[4].Value);
					string command = string.Format("CancelOrder&order_id={0}", (object)orderId);
					this.z.Parameters.Clear();
					this.z.CommandText = "DELETE FROM [ord] WHERE [order_id] = @order_id;";
					this.z.Parameters.AddWithValue("@order_id", orderId);
					this.z.ExecuteNonQuery();
					this.z.Parameters.Clear();
					string response = this.C(command);
					this.readData(response);
					this.setord();
				}
			}
		}

		private void button11_Click(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(4);
			this.BuyAtPrice(Convert.ToDouble(this.bl.Rows[0].Cells[1].Value), 0d);
		}

		private void markdown4_LinkClicked(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(5);
			this.BuyAtPrice(Convert.ToDouble(this.bl.Rows[0].Cells[2].Value), 0d);
		}

		private void markdown5_LinkClicked(object sender, EventArgs e)
		{
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			this.HighlightSellPrice(6);
			this.BuyAtPrice(Convert.ToDouble(this.bl.Rows[0].Cells[2].Value), 0d);
		}

		private void BuyAtPrice(double price = 0d, double total = 0d)
		{
			try
			{
				if (total == 0d)
				{
					for (int column = 0; column < this.bi.ColumnCount; column++)
					{
						if (this.bi.Rows[0].Cells[column].Style.BackColor == GY.U())
						{
							total = Convert.ToDouble(this.bi.Rows[0].Cells[column].Value);
							break;
						}
					}
				}
				double amount = this.Y(total / price);
				string command = string.Format("Trade&pair={0}&type=buy&rate={1}&amount={2}", this.ae, price.ToString("0.00000000"), amount.ToString("0.00000000"));
				string response = this.C(command);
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
			this.BuyAtPrice(Convert.ToDouble(this.bl.Rows[0].Cells[3].Value), 0d);
		}

		private void prevPrice_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
		{
		}

		private void table2_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void table_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				if (this.eu.Rows[e.RowIndex].Cells[1].Value != null)
				{
					Clipboard.SetText(Convert.ToString(this.eu.Rows[e.RowIndex].Cells[1].Value));
					return;
				}
				string command = string.Format("GetDepositAddress&coinName={0}", RF.U(Convert.ToString(this.eu.Rows[e.RowIndex].Cells[0].Value)));
				string response = this.C(command);
				if (response == "")
				{
					this.Text = "";
					return;
				}
				try
				{
					JObject result = JObject.Parse(response);
					this.eu.Rows[e.RowIndex].Cells[1].Value = Convert.ToString(result["return"]["address"]);
					Clipboard.SetText(Convert.ToString(this.eu.Rows[e.RowIndex].Cells[1].Value));
				}
				catch
				{
					this.Text = "";
				}
			}
		}

		private void ev_TextChanged(object sender, EventArgs e)
		{
			this.bl.Columns[6].HeaderText = this.ev.Text;
		}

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
			this.BeginInvoke(new Action(A.h.ju.U));
		}

		private void control_MouseClick(object sender, MouseEventArgs e)
		{
		}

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
				new G().Show();
			}
		}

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
				new E().Show();
			}
		}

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
			this.BeginInvoke(new Action(A.h.ju.I));
		}

		private void button6_Click(object sender, EventArgs e)
		{
			A.i request = new A.i();
			request.jz = this;
			MessageBox.Show("LTC donation  LTC-DONATION-ADDRESS");
			request.jy = "";
			int found = 0;
			this.Invoke(new Action(request.U));
			if (request.jy == "")
			{
				this.dv.Rows[7].Cells[2].Value = "error";
				this.dv.Rows[7].Cells[3].Value = "-";
				return;
			}
			request.jy = request.jy.ToLower().Replace("dsh", "dash").Replace("bch", "bcc");
			try
			{
				JObject tickers = JObject.Parse(request.jy);
				foreach (KeyValuePair<string, JToken> pair in tickers)
				{
					if (this.ae == Convert.ToString(pair.Key))
					{
						double price = Convert.ToDouble(tickers[pair.Key]["last"]);
						double percent;
						if (this.ah > price)
						{
							percent = (this.ah / price - 1d) * 100d;
							this.dv.Rows[7].Cells[3].Value = "-" + percent.ToString("0.0");
						}
						if (this.ah < price)
						{
							percent = (price / this.ah - 1d) * 100d;
							this.dv.Rows[7].Cells[3].Value = percent.ToString("0.0");
						}
						this.dv.Rows[7].Cells[2].Value = price.ToString("0.00000000");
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
				this.dv.Rows[7].Cells[2].Value = "no pair";
				this.dv.Rows[7].Cells[3].Value = "-";
			}
		}
	}
}
