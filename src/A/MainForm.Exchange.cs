/*
 * Holds the main window's exchange work: signed POSTs to the trade API, plain GETs for public
 * data, a ticker refresh that fills the market grid and logs a row to the local SQL Server CE
 * database, a price ladder around the last price, and a settings store of one text file per key in
 * dataFolder. CallTradeApi takes its nonce from Setting. RefreshMarket needs OpenDatabase to have
 * set sqlCommand first; otherwise its insert throws and the exception is swallowed. The lastRate
 * that RefreshMarket sets feeds FillRates and StatusLine. Each nested ticker class fetches one
 * public feed through Download into its answer field.
 */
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
    public sealed partial class MainForm : Form
    {
        // The trade API: POST https://{exchangeDomain}/tapi/ signed with the secret; "" when the request fails.
        public string CallTradeApi(string call)
        {
            try
            {
                // The nonce is the stored counter plus one. The "0" prefix makes a missing value
                // ("" from Setting) parse as 0, so the first call sends 1. A stored value that is
                // not a number throws, and the call returns "".
                long nonce = Convert.ToInt64("0" + Setting(filePrefix + "nonce", 0, "")) + 1;
                // The new value is saved before the request goes out, so even a failed request
                // uses up its nonce and the next call sends a larger one.
                Setting(filePrefix + "nonce", 1, nonce.ToString());
                string body = "method=" + call + "&nonce=" + nonce;
                HMACSHA512 hmac = new HMACSHA512(Encoding.UTF8.GetBytes(tradeSecret));
                // The signature is the HMAC-SHA512 of the exact body, keyed with the secret and
                // written as lowercase hex without dashes: the bytes 0A FF give "0aff".
                string sign = BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(body))).Replace("-", "").ToLowerInvariant();
                using (WebClient client = new WebClient())
                {
                    client.Headers.Add("Key", tradeKey);
                    client.Headers.Add("Sign", sign);
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/x-www-form-urlencoded");
                    // UploadString sends a POST. A network error or an HTTP error status throws a
                    // WebException, which the catch turns into "".
                    return client.UploadString("https://" + exchangeDomain + "/tapi/", body);
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Sends a GET and returns the body decoded as UTF-8, or "" on any exception. Callers
        /// therefore treat "" as the failure signal.
        /// </summary>
        public string Download(string url)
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

        // The market refresh of currentPair: info grid, last price, move (0 when lastRate was another pair's), and a row of [ticker].
        private void RefreshMarket()
        {
            try
            {
                string text = Download("https://" + exchangeDomain + "/api/3/ticker/" + currentPair);
                if (text == "") return;
                // The answer is an object keyed by pair name. If currentPair is missing, ticker is
                // null and the next line throws into the empty catch, which leaves the grid
                // unchanged.
                JToken ticker = JObject.Parse(text)[currentPair];
                double last = Convert.ToDouble(ticker["last"]);
                string[] fields = { "high", "avg", "low", "vol_cur", "vol", "sell", "last", "buy" };
                // fields[row - 1] fills grid rows 1 to 8 in this order, so the grid's row labels
                // must follow the same order; row 0 is never written.
                for (int row = 1; row <= 8; row++)
                {
                    gridMarket.Rows[row].Cells[2].Value = Convert.ToDouble(ticker[fields[row - 1]]).ToString("0.00000000");
                }
                priceMove = PercentDiff(last, lastPricePair == currentPair ? lastRate : 0);
                // These two are set only after priceMove, because the comparison needs the
                // previous pair and price.
                lastPricePair = currentPair;
                lastRate = last;
                long updated = Convert.ToInt64(ticker["updated"]);
                gridMarket.Rows[9].Cells[2].Value = priceMove;
                // updated is Unix seconds. The epoch DateTime has Unspecified kind, which
                // ToLocalTime treats as UTC, so 3661 shows as 01:01:01 UTC converted to local
                // time.
                gridMarket.Rows[10].Cells[2].Value = new DateTime(1970, 1, 1).AddSeconds(updated).ToLocalTime().ToString("HH:mm:ss");
                // This reuses the single command from OpenDatabase and clears its parameters
                // before and after. A failing insert ends in the empty catch after the grid and
                // lastRate have already been updated.
                sqlCommand.CommandText = "INSERT INTO [ticker] (ticker_pair,ticker_updated,ticker_last,ticker_vol_cur,ticker_vanga) VALUES (@pair,@updated,@last,@vol_cur,@vanga);";
                sqlCommand.Parameters.Clear();
                sqlCommand.Parameters.AddWithValue("@pair", currentPair);
                sqlCommand.Parameters.AddWithValue("@updated", updated);
                sqlCommand.Parameters.AddWithValue("@last", (decimal)last);
                sqlCommand.Parameters.AddWithValue("@vol_cur", Convert.ToDecimal(ticker["vol_cur"]));
                sqlCommand.Parameters.AddWithValue("@vanga", (decimal)priceMove);
                sqlCommand.ExecuteNonQuery();
                sqlCommand.Parameters.Clear();
            }
            catch
            {
            }
        }

        // The price rows: each column one step of the trackbar's percent further from the last price.
        private void FillRates()
        {
            // Value / 10000 is the fraction added per column. With a value of 50 the step is
            // 0.005, so for lastRate 100 column 1 shows 100.50000000 above and 99.50000000 below,
            // and column 8 shows 104 and 96.
            double step = trackBarPercent.Value / 100.0 / 100.0;
            // Only columns 1 to 8 are written. Row 0 climbs above lastRate and row 1 falls below
            // it; while lastRate is 0, every cell shows 0.
            for (int column = 1; column < 9; column++)
            {
                gridRates.Rows[0].Cells[column].Value = RoundTo8(lastRate * (1 + step * column)).ToString("0.00000000");
                gridRates.Rows[1].Cells[column].Value = RoundTo8(lastRate * (1 - step * column)).ToString("0.00000000");
            }
        }

        // Settings and cached answers: mode 1 stores the value, mode 0 reads it ("" when missing).
        private string Setting(string key, int mode, string value)
        {
            // Every character other than letters, digits, underscore and dot becomes "_", so the
            // keys "a/b" and "a b" share the file a_b.txt.
            string path = dataFolder + "\\" + Regex.Replace(key, "[^A-Za-z0-9_.]", "_") + ".txt";
            try
            {
                // Any mode other than 1 reads.
                if (mode == 1)
                {
                    File.WriteAllText(path, value);
                    return value;
                }
                return File.Exists(path) ? File.ReadAllText(path) : "";
            }
            catch
            {
                // A failed write also returns "", so callers cannot tell it apart from reading a
                // missing key.
                return "";
            }
        }

        /// <summary>
        /// CreateDirectory does nothing when the folder already exists. OpenDatabase needs the
        /// folder to exist, and without it Setting's writes fail silently.
        /// </summary>
        private void CreateBotFolder()
        {
            Directory.CreateDirectory(dataFolder);
        }

        private void OpenDatabase()
        {
            string file = dataFolder + "\\y_2018.sdf";
            string connectionString = "Data Source='" + file + "'; LCID=1033; Encrypt = false;  flush interval  = 10;";
            // created is decided before CreateDatabase, so the tables are made only in a new file.
            // An existing file is used as it is, and if it lacks these tables, later inserts fail.
            bool created = !File.Exists(file);
            if (created)
            {
                new SqlCeEngine(connectionString).CreateDatabase();
            }
            // The connection and the command are kept in fields; RefreshMarket reuses this command
            // for every ticker insert.
            connection = new SqlCeConnection(connectionString);
            connection.Open();
            sqlCommand = connection.CreateCommand();
            if (created)
            {
                sqlCommand.CommandText = "CREATE TABLE [ord] ([order_id] bigint NOT NULL, [pair] nvarchar(20), [type] nvarchar(10), [price_rate] numeric(18,8), [amount] numeric(18,8), [create_date] bigint);";
                sqlCommand.ExecuteNonQuery();
                // ticker_id is generated by IDENTITY, so inserts leave it out. [ord] has no key,
                // so nothing here stops duplicate order_id rows.
                sqlCommand.CommandText = "CREATE TABLE [ticker] ([ticker_id] int IDENTITY(1,1) PRIMARY KEY, [ticker_pair] nvarchar(20), [ticker_updated] bigint, [ticker_last] numeric(18,8), [ticker_vol_cur] numeric(18,8), [ticker_vanga] numeric(18,8));";
                sqlCommand.ExecuteNonQuery();
            }
        }

        // Shows the balances at start when loadApi found saved keys.
        private void ShowSavedBalances()
        {
            // The call is made only when both the key and the secret are exactly 32 characters. If
            // the call fails, readData receives "".
            if (tradeKey.Length == 0x20 && tradeSecret.Length == 0x20)
            {
                readData(CallTradeApi("getInfo"));
            }
        }

        private string StatusLine()
        {
            return DateTime.Now.ToString("HH:mm:ss") + " sell " + sellOrderCount + " buy " + buyOrderCount + " last " + lastRate.ToString("0.00000000");
        }

        // Cut down to 8 decimals, so an order never asks for more than there is.
        private double FloorTo8(double value)
        {
            // Works in decimal so the cut is exact: 1.234567899 gives 1.23456789, where RoundTo8
            // gives 1.2345679. Negative values move away from zero, and values outside decimal's
            // range throw OverflowException.
            return (double)(Math.Floor((decimal)value * 100000000m) / 100000000m);
        }

        private double RoundTo8(double value)
        {
            // Math.Round without a MidpointRounding argument rounds exact halves to even.
            return Math.Round(value, 8);
        }

        /// <summary>
        /// Each ticker class must have owner set before Fetch is called. Fetch blocks on Download,
        /// so answer is null before the call and "" after a failure.
        /// </summary>
        public sealed class BittrexTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://bittrex.com/api/v1.1/public/getmarketsummaries"); }
        }

        public sealed class LivecoinTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://api.livecoin.net/exchange/ticker"); }
        }

        public sealed class PoloniexTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://poloniex.com/public?command=returnTicker"); }
        }

        public sealed class ExmoTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://api.exmo.com/v1/ticker/"); }
        }

        public sealed class CryptopiaTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://www.cryptopia.co.nz/api/GetMarkets"); }
        }

        public sealed class CcexTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://c-cex.com/t/prices.json"); }
        }

        public sealed class HitbtcTicker
        {
            public MainForm owner;
            public string answer;
            public void Fetch() { answer = owner.Download("https://api.hitbtc.com/api/1/public/ticker"); }
        }

        public sealed class WexTicker
        {
            public MainForm owner;
            public string answer;
            /// <summary>
            /// The pair is read from the owner when Fetch runs, with "dash" replaced by "dsh" and
            /// "bcc" by "bch", so "dash_btc" becomes "dsh_btc".
            /// </summary>
            public void Fetch() { answer = owner.Download("https://wex.nz/api/3/ticker/" + owner.currentPair.Replace("dash", "dsh").Replace("bcc", "bch")); }
        }

        /// <summary>
        /// Each call opens a new window without waiting for it to close, so repeated calls leave
        /// several windows open.
        /// </summary>
        public sealed class WindowOpener
        {
            public static readonly WindowOpener Instance = new WindowOpener();
            public void OpenChart() { new ChartForm().Show(); }
            public void OpenTelegram() { new TelegramForm().Show(); }
        }
    }
}
