using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace A
{
    public sealed partial class A : Form
    {
        // The trade API: POST https://{az}/tapi/ signed with the secret; "" when the request fails.
        public string C(string call)
        {
            try
            {
                long nonce = Convert.ToInt64("0" + U(q + "nonce", 0, "")) + 1;
                U(q + "nonce", 1, nonce.ToString());
                string body = "method=" + call + "&nonce=" + nonce;
                HMACSHA512 hmac = new HMACSHA512(Encoding.UTF8.GetBytes(ac));
                string sign = BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(body))).Replace("-", "").ToLowerInvariant();
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Key", ab);
                    client.Headers.Add("Sign", sign);
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/x-www-form-urlencoded");
                    return client.UploadString("https://" + az + "/tapi/", body);
                }
            }
            catch
            {
                return "";
            }
        }

        public string acn(string url)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    return client.DownloadString(url);
                }
            }
            catch
            {
                return "";
            }
        }

        // The market refresh of pair ae: info grid, last price, move (0 when ah was another pair's), and a row of [ticker].
        private void K()
        {
            try
            {
                string text = acn("https://" + az + "/api/3/ticker/" + ae);
                if (text == "") return;
                JToken ticker = JObject.Parse(text)[ae];
                double last = Convert.ToDouble(ticker["last"]);
                string[] fields = { "high", "avg", "low", "vol_cur", "vol", "sell", "last", "buy" };
                for (int row = 1; row <= 8; row++)
                {
                    bd.Rows[row].Cells[2].Value = Convert.ToDouble(ticker[fields[row - 1]]).ToString("0.00000000");
                }
                ap = PercentDiff(last, lastPricePair == ae ? ah : 0);
                lastPricePair = ae;
                ah = last;
                long updated = Convert.ToInt64(ticker["updated"]);
                bd.Rows[9].Cells[2].Value = ap;
                bd.Rows[10].Cells[2].Value = new DateTime(1970, 1, 1).AddSeconds(updated).ToLocalTime().ToString("HH:mm:ss");
                z.CommandText = "INSERT INTO [ticker] (ticker_pair,ticker_updated,ticker_last,ticker_vol_cur,ticker_vanga) VALUES (@pair,@updated,@last,@vol_cur,@vanga);";
                z.Parameters.Clear();
                z.Parameters.AddWithValue("@pair", ae);
                z.Parameters.AddWithValue("@updated", updated);
                z.Parameters.AddWithValue("@last", (decimal)last);
                z.Parameters.AddWithValue("@vol_cur", Convert.ToDecimal(ticker["vol_cur"]));
                z.Parameters.AddWithValue("@vanga", (decimal)ap);
                z.ExecuteNonQuery();
                z.Parameters.Clear();
            }
            catch
            {
            }
        }

        // The price rows: each column one step of the trackbar's percent further from the last price.
        private void C()
        {
            double step = cl.Value / 100.0 / 100.0;
            for (int column = 1; column < 9; column++)
            {
                bl.Rows[0].Cells[column].Value = I(ah * (1 + step * column)).ToString("0.00000000");
                bl.Rows[1].Cells[column].Value = I(ah * (1 - step * column)).ToString("0.00000000");
            }
        }

        // Settings and cached answers: mode 1 stores the value, mode 0 reads it ("" when missing).
        private string U(string key, int mode, string value)
        {
            string path = v + "\\" + Regex.Replace(key, "[^A-Za-z0-9_.]", "_") + ".txt";
            try
            {
                if (mode == 1)
                {
                    File.WriteAllText(path, value);
                    return value;
                }
                return File.Exists(path) ? File.ReadAllText(path) : "";
            }
            catch
            {
                return "";
            }
        }

        private void W()
        {
            Directory.CreateDirectory(v);
        }

        private void J()
        {
            string file = v + "\\y_2018.sdf";
            string connectionString = "Data Source='" + file + "'; LCID=1033; Encrypt = false;  flush interval  = 10;";
            bool created = !File.Exists(file);
            if (created)
            {
                new SqlCeEngine(connectionString).CreateDatabase();
            }
            connection = new SqlCeConnection(connectionString);
            connection.Open();
            z = connection.CreateCommand();
            if (created)
            {
                z.CommandText = "CREATE TABLE [ord] ([order_id] bigint NOT NULL, [pair] nvarchar(20), [type] nvarchar(10), [price_rate] numeric(18,8), [amount] numeric(18,8), [create_date] bigint);";
                z.ExecuteNonQuery();
                z.CommandText = "CREATE TABLE [ticker] ([ticker_id] int IDENTITY(1,1) PRIMARY KEY, [ticker_pair] nvarchar(20), [ticker_updated] bigint, [ticker_last] numeric(18,8), [ticker_vol_cur] numeric(18,8), [ticker_vanga] numeric(18,8));";
                z.ExecuteNonQuery();
            }
        }

        // Shows the balances at start when loadApi found saved keys.
        private void he()
        {
            if (ab.Length == 0x20 && ac.Length == 0x20)
            {
                readData(C("getInfo"));
            }
        }

        private string aco()
        {
            return DateTime.Now.ToString("HH:mm:ss") + " sell " + ai + " buy " + aj + " last " + ah.ToString("0.00000000");
        }

        // Cut down to 8 decimals, so an order never asks for more than there is.
        private double Y(double value)
        {
            return (double)(Math.Floor((decimal)value * 100000000m) / 100000000m);
        }

        private double I(double value)
        {
            return Math.Round(value, 8);
        }

        public sealed class a
        {
            public A jb;
            public string ja;
            public void U() { ja = jb.acn("https://bittrex.com/api/v1.1/public/getmarketsummaries"); }
        }

        public sealed class b
        {
            public A jd;
            public string jc;
            public void U() { jc = jd.acn("https://api.livecoin.net/exchange/ticker"); }
        }

        public sealed class c
        {
            public A jf;
            public string je;
            public void U() { je = jf.acn("https://poloniex.com/public?command=returnTicker"); }
        }

        public sealed class d
        {
            public A jh;
            public string jg;
            public void U() { jg = jh.acn("https://api.exmo.com/v1/ticker/"); }
        }

        public sealed class e
        {
            public A jj;
            public string ji;
            public void U() { ji = jj.acn("https://www.cryptopia.co.nz/api/GetMarkets"); }
        }

        public sealed class f
        {
            public A jl;
            public string jk;
            public void U() { jk = jl.acn("https://c-cex.com/t/prices.json"); }
        }

        public sealed class g
        {
            public A jt;
            public string js;
            public void U() { js = jt.acn("https://api.hitbtc.com/api/1/public/ticker"); }
        }

        public sealed class i
        {
            public A jz;
            public string jy;
            public void U() { jy = jz.acn("https://wex.nz/api/3/ticker/" + jz.ae.Replace("dash", "dsh").Replace("bcc", "bch")); }
        }

        public sealed class h
        {
            public static readonly h ju = new h();
            public void U() { new H().Show(); }
            public void I() { new F().Show(); }
        }
    }
}
