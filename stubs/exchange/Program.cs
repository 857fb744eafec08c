// Stand-in for the exchange's public and trade API at yobit.net / yobit.io and for the tickers of the
// other exchanges of the price comparison (bittrex, poloniex, hitbtc, livecoin, exmo, cryptopia, wex,
// c-cex), reached through http_proxy. It listens on 127.0.0.1 as an HTTP proxy, answers CONNECT for
// those hosts itself, ends TLS with a self-signed certificate and computes every answer from its state:
// pairs, accounts and markets come from a data file and then live in memory; prices drift with time.
// Fee: 0.2% (the "fee" of the data file) of what a filled order receives. Resting orders never fill.
// Usage: dotnet exchange.dll PORT CERT.pem KEY.pem DATA.json
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

class Pair
{
    public string Name, Base, Quote;
    public decimal Start, Price, High, Low, Lot, MinAmount, Vol, VolCur;
    public double Phase;
    public long Updated;
    public List<JsonObject> Trades = new List<JsonObject>();
}

class Account
{
    public string Key, Secret;
    public bool Info, Trade;
    public long Nonce;
    public Dictionary<string, decimal> Free = new Dictionary<string, decimal>();
    public Dictionary<string, decimal> Held = new Dictionary<string, decimal>();
}

class Order
{
    public long Id, Created;
    public Account Owner;
    public Pair Pair;
    public string Type, Coin;
    public decimal Rate, Amount, Hold;
}

class Request
{
    public string Method, Target;
    public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    public byte[] Body = new byte[0];
    public bool Close;
}

static class Program
{
    static readonly object Gate = new object();
    static readonly Dictionary<string, string> Hosts = new Dictionary<string, string>
    {
        ["yobit.net"] = "yobit", ["yobit.io"] = "yobit", ["bittrex.com"] = "bittrex", ["poloniex.com"] = "poloniex",
        ["api.hitbtc.com"] = "hitbtc", ["api.livecoin.net"] = "livecoin", ["api.exmo.com"] = "exmo",
        ["www.cryptopia.co.nz"] = "cryptopia", ["wex.nz"] = "wex", ["c-cex.com"] = "c-cex"
    };
    static readonly DateTime Started = DateTime.UtcNow;
    static readonly Dictionary<string, Pair> Pairs = new Dictionary<string, Pair>();
    static readonly List<Account> Accounts = new List<Account>();
    static readonly Dictionary<string, (decimal Factor, List<string> Pairs)> Markets = new Dictionary<string, (decimal, List<string>)>();
    static readonly List<Order> Orders = new List<Order>();
    static X509Certificate2 Cert;
    static decimal Fee;
    static long NextOrder = 1000000, NextTid = 1;

    static int Main(string[] args)
    {
        if (args.Length != 4)
        {
            Console.Error.WriteLine("usage: dotnet exchange.dll PORT CERT.pem KEY.pem DATA.json");
            return 2;
        }
        using (var pem = X509Certificate2.CreateFromPemFile(args[1], args[2]))
        {
            Cert = X509CertificateLoader.LoadPkcs12(pem.Export(X509ContentType.Pkcs12), null);
        }
        Load(args[3]);
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("exchange stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() => Serve(client));
        }
    }

    static void Load(string path)
    {
        JsonNode root = JsonNode.Parse(File.ReadAllText(path));
        Fee = (decimal)root["fee"];
        foreach (var kv in root["pairs"].AsObject())
        {
            string[] coins = kv.Key.Split('_');
            var p = new Pair { Name = kv.Key, Base = coins[0], Quote = coins[1], Start = (decimal)kv.Value["price"],
                Lot = (decimal)kv.Value["lot"], MinAmount = (decimal)kv.Value["min_amount"] };
            p.Phase = kv.Key.Sum(c => (int)c) % 628 / 100.0;
            Move(p);
            p.High = p.Low = p.Price;
            Pairs[p.Name] = p;
        }
        foreach (JsonNode a in root["accounts"].AsArray())
        {
            var rights = a["rights"].AsArray().Select(r => (string)r).ToList();
            var acc = new Account { Key = (string)a["key"], Secret = (string)a["secret"], Info = rights.Contains("info"), Trade = rights.Contains("trade") };
            foreach (var f in a["funds"].AsObject())
            {
                Add(acc.Free, f.Key, (decimal)f.Value);
                Add(acc.Held, f.Key, 0);
            }
            Accounts.Add(acc);
        }
        foreach (var m in root["markets"].AsObject())
        {
            Markets[m.Key] = ((decimal)m.Value["factor"], m.Value["pairs"].AsArray().Select(x => (string)x).ToList());
        }
    }

    static long Now()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    // The price drifts around the start price: a slow swing of 2% and a faster one of 0.5%.
    static void Move(Pair p)
    {
        double t = (DateTime.UtcNow - Started).TotalSeconds;
        double f = 1 + 0.02 * Math.Sin(t / 600 + p.Phase) + 0.005 * Math.Sin(t / 47 + 2 * p.Phase);
        decimal price = Math.Max(Math.Round(p.Start * (decimal)f, 8), 0.00000001m);
        if (price != p.Price)
        {
            p.Price = price;
            p.Updated = Now();
            p.High = Math.Max(p.High, price);
            p.Low = p.Low == 0 ? price : Math.Min(p.Low, price);
        }
    }

    // Ten levels a side around the current price, steps of 0.1% (at least one unit of the 8th place).
    static List<decimal[]> Levels(Pair p, bool asks)
    {
        var list = new List<decimal[]>();
        decimal step = Math.Max(Math.Round(p.Price * 0.001m, 8), 0.00000001m);
        long minute = (long)(DateTime.UtcNow - Started).TotalMinutes;
        for (int i = 1; i <= 10; i++)
        {
            decimal price = asks ? p.Price + step * i : p.Price - step * i;
            if (price <= 0)
            {
                break;
            }
            // The book here comes only from the price, the lot and the minute. Resting orders of
            // any account never appear in it, unlike the depth of a live exchange.
            list.Add(new[] { price, Math.Round(p.Lot * (1 + (i * 7 + minute) % 5 * 0.4m), 8) });
        }
        return list;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                Stream stream = client.GetStream();
                string tunnel = null;
                Request req = ReadRequest(stream);
                if (req != null && req.Method == "CONNECT")
                {
                    tunnel = req.Target.Split(':')[0].ToLowerInvariant();
                    if (!Hosts.ContainsKey(tunnel))
                    {
                        Console.WriteLine("refused CONNECT " + req.Target);
                        Respond(stream, 403, "{\"error\":\"host not served\"}");
                        return;
                    }
                    Write(stream, "HTTP/1.1 200 Connection established\r\n\r\n");
                    var ssl = new SslStream(stream);
                    ssl.AuthenticateAsServer(Cert);
                    stream = ssl;
                    req = ReadRequest(stream);
                }
                while (req != null)
                {
                    string host = tunnel, target = req.Target;
                    if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                    {
                        var uri = new Uri(target);
                        host = uri.Host.ToLowerInvariant();
                        target = uri.PathAndQuery;
                    }
                    if (host == null || !Hosts.ContainsKey(host))
                    {
                        Console.WriteLine("refused " + req.Method + " " + req.Target);
                        Respond(stream, 403, "{\"error\":\"host not served\"}");
                        return;
                    }
                    int status = 200;
                    string body;
                    lock (Gate)
                    {
                        body = Answer(Hosts[host], req, target, ref status);
                    }
                    Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + host + " " + req.Method + " " + target + " -> " + status + " " + (body.Length > 120 ? body.Substring(0, 120) + "..." : body));
                    Respond(stream, status, body);
                    if (req.Close)
                    {
                        return;
                    }
                    req = ReadRequest(stream);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("connection: " + e.Message);
            }
        }
    }

    static string ReadLine(Stream s)
    {
        var line = new StringBuilder();
        int b;
        while ((b = s.ReadByte()) != -1 && b != '\n')
        {
            if (b != '\r')
            {
                line.Append((char)b);
            }
            if (line.Length > 65536)
            {
                throw new IOException("line too long");
            }
        }
        return b == -1 && line.Length == 0 ? null : line.ToString();
    }

    static Request ReadRequest(Stream s)
    {
        string line = ReadLine(s);
        while (line == "")
        {
            line = ReadLine(s);
        }
        if (line == null)
        {
            return null;
        }
        string[] parts = line.Split(' ');
        var req = new Request { Method = parts[0], Target = parts.Length > 1 ? parts[1] : "/" };
        string h;
        while (!string.IsNullOrEmpty(h = ReadLine(s)))
        {
            int colon = h.IndexOf(':');
            if (colon > 0)
            {
                req.Headers[h.Substring(0, colon).Trim()] = h.Substring(colon + 1).Trim();
            }
        }
        string connection = Header(req, "Connection") + Header(req, "Proxy-Connection");
        req.Close = connection.ToLowerInvariant().Contains("close") || (line.EndsWith("HTTP/1.0") && !connection.ToLowerInvariant().Contains("keep-alive"));
        if (Header(req, "Expect").ToLowerInvariant() == "100-continue")
        {
            Write(s, "HTTP/1.1 100 Continue\r\n\r\n");
        }
        int length = int.TryParse(Header(req, "Content-Length"), out int n) ? n : 0;
        req.Body = new byte[length];
        int got = 0;
        while (got < length)
        {
            int r = s.Read(req.Body, got, length - got);
            if (r <= 0)
            {
                throw new IOException("body cut short");
            }
            got += r;
        }
        return req;
    }

    static string Header(Request req, string name)
    {
        return req.Headers.TryGetValue(name, out string v) ? v : "";
    }

    static void Write(Stream s, string text)
    {
        byte[] b = Encoding.ASCII.GetBytes(text);
        s.Write(b, 0, b.Length);
        s.Flush();
    }

    static void Respond(Stream s, int status, string body)
    {
        byte[] b = Encoding.UTF8.GetBytes(body);
        string reason = status == 200 ? "OK" : status == 403 ? "Forbidden" : "Not Found";
        Write(s, "HTTP/1.1 " + status + " " + reason + "\r\nContent-Type: application/json\r\nContent-Length: " + b.Length + "\r\n\r\n");
        s.Write(b, 0, b.Length);
        s.Flush();
    }

    static string Answer(string exchange, Request req, string target, ref int status)
    {
        int q = target.IndexOf('?');
        string path = q < 0 ? target : target.Substring(0, q);
        string query = q < 0 ? "" : target.Substring(q + 1);
        JsonNode answer = null;
        if (exchange == "yobit" && req.Method == "POST" && path.TrimEnd('/') == "/tapi")
        {
            answer = Tapi(req);
        }
        else if (exchange == "yobit" && req.Method == "GET" && path.StartsWith("/api/3/"))
        {
            answer = Public(path.Substring(7).Trim('/').Split('/'));
        }
        else if (exchange != "yobit" && req.Method == "GET")
        {
            answer = Ticker(exchange, path, query);
        }
        if (answer == null)
        {
            status = 404;
            return "{\"error\":\"not found\"}";
        }
        return answer.ToJsonString();
    }

    static JsonObject Fail(string error)
    {
        return new JsonObject { ["success"] = 0, ["error"] = error };
    }

    static JsonNode Public(string[] parts)
    {
        long now = Now();
        if (parts[0] == "info" && parts.Length == 1)
        {
            var pairs = new JsonObject();
            foreach (Pair p in Pairs.Values)
            {
                pairs[p.Name] = new JsonObject { ["decimal_places"] = 8, ["min_price"] = 0.00000001m, ["max_price"] = 1000000m,
                    ["min_amount"] = p.MinAmount, ["hidden"] = 0, ["fee"] = Fee };
            }
            return new JsonObject { ["server_time"] = now, ["pairs"] = pairs };
        }
        if (parts.Length != 2 || (parts[0] != "ticker" && parts[0] != "depth" && parts[0] != "trades"))
        {
            return null;
        }
        var result = new JsonObject();
        foreach (string name in parts[1].Split('-'))
        {
            if (!Pairs.TryGetValue(name, out Pair p))
            {
                return Fail("Invalid pair name: " + name);
            }
            Move(p);
            if (parts[0] == "ticker")
            {
                result[name] = new JsonObject { ["high"] = p.High, ["low"] = p.Low, ["avg"] = Math.Round((p.High + p.Low) / 2, 8),
                    ["vol"] = p.Vol, ["vol_cur"] = p.VolCur, ["last"] = p.Price, ["buy"] = Levels(p, false)[0][0],
                    ["sell"] = Levels(p, true)[0][0], ["updated"] = p.Updated };
            }
            else if (parts[0] == "depth")
            {
                result[name] = new JsonObject { ["asks"] = Book(Levels(p, true)), ["bids"] = Book(Levels(p, false)) };
            }
            else
            {
                result[name] = new JsonArray(p.Trades.Select(t => (JsonNode)t.DeepClone()).ToArray());
            }
        }
        return result;
    }

    static JsonArray Book(List<decimal[]> levels)
    {
        return new JsonArray(levels.Select(l => (JsonNode)new JsonArray(l[0], l[1])).ToArray());
    }

    static JsonNode Tapi(Request req)
    {
        var form = new Dictionary<string, string>();
        foreach (string kv in Encoding.UTF8.GetString(req.Body).Split('&'))
        {
            int eq = kv.IndexOf('=');
            if (eq > 0)
            {
                form[WebUtility.UrlDecode(kv.Substring(0, eq))] = WebUtility.UrlDecode(kv.Substring(eq + 1));
            }
        }
        Account a = Accounts.FirstOrDefault(x => x.Key == Header(req, "Key"));
        if (a == null)
        {
            return Fail("invalid key");
        }
        string sign = Convert.ToHexString(HMACSHA512.HashData(Encoding.UTF8.GetBytes(a.Secret), req.Body));
        if (!string.Equals(sign, Header(req, "Sign"), StringComparison.OrdinalIgnoreCase))
        {
            return Fail("invalid sign");
        }
        string sent = Get(form, "nonce");
        if (!long.TryParse(sent, out long nonce) || nonce <= a.Nonce)
        {
            return Fail("invalid nonce parameter; on key:" + a.Nonce + ", you sent:" + sent + ", you should send:" + (a.Nonce + 1));
        }
        a.Nonce = nonce;
        string method = Get(form, "method");
        bool trading = method == "Trade" || method == "CancelOrder";
        if (!(trading ? a.Trade : a.Info))
        {
            return Fail("no rights: the key has no " + (trading ? "trade" : "info") + " permission");
        }
        switch (method)
        {
            case "getInfo":
                JsonObject info = Funds(a, new JsonObject());
                // transaction_count is fixed at 0 here whatever the account has done, while a live
                // exchange counts the key's transactions.
                info["rights"] = new JsonObject { ["info"] = a.Info ? 1 : 0, ["trade"] = a.Trade ? 1 : 0, ["withdraw"] = 0 };
                info["transaction_count"] = 0;
                info["open_orders"] = Orders.Count(o => o.Owner == a);
                info["server_time"] = Now();
                return Ok(info);
            case "Trade":
                return Trade(a, form);
            case "ActiveOrders":
                return ActiveOrders(a, Get(form, "pair"));
            case "CancelOrder":
                return Cancel(a, Get(form, "order_id"));
            case "GetDepositAddress":
                string coin = Get(form, "coinName").ToLowerInvariant();
                if (!Pairs.Values.Any(p => p.Base == coin || p.Quote == coin))
                {
                    return Fail("invalid coinName");
                }
                // The address is derived from a hash of the key and the coin, so each call returns
                // the same string. A live exchange issues addresses from its own wallets.
                string address = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(a.Key + "/" + coin))).Substring(0, 33);
                return Ok(new JsonObject { ["address"] = coin.Substring(0, 1).ToUpperInvariant() + address, ["processed_amount"] = 0, ["server_time"] = Now() });
            default:
                return Fail("invalid method");
        }
    }

    static string Get(Dictionary<string, string> form, string name)
    {
        return form.TryGetValue(name, out string v) ? v : "";
    }

    static JsonObject Ok(JsonObject result)
    {
        return new JsonObject { ["success"] = 1, ["return"] = result };
    }

    static void Add(Dictionary<string, decimal> wallet, string coin, decimal amount)
    {
        wallet[coin] = (wallet.TryGetValue(coin, out decimal v) ? v : 0) + amount;
    }

    static decimal Balance(Dictionary<string, decimal> wallet, string coin)
    {
        return wallet.TryGetValue(coin, out decimal v) ? v : 0;
    }

    static JsonObject Funds(Account a, JsonObject result)
    {
        var free = new JsonObject();
        var all = new JsonObject();
        foreach (var kv in a.Free)
        {
            free[kv.Key] = kv.Value;
            all[kv.Key] = kv.Value + Balance(a.Held, kv.Key);
        }
        result["funds"] = free;
        result["funds_incl_orders"] = all;
        return result;
    }

    static JsonNode Trade(Account a, Dictionary<string, string> form)
    {
        if (!Pairs.TryGetValue(Get(form, "pair"), out Pair p))
        {
            return Fail("invalid pair");
        }
        string type = Get(form, "type");
        if (type != "buy" && type != "sell")
        {
            return Fail("invalid type");
        }
        var invariant = CultureInfo.InvariantCulture;
        if (!decimal.TryParse(Get(form, "rate"), NumberStyles.Float, invariant, out decimal rate) || rate < 0.00000001m || rate > 1000000m)
        {
            return Fail("invalid rate");
        }
        if (!decimal.TryParse(Get(form, "amount"), NumberStyles.Float, invariant, out decimal amount) || amount < p.MinAmount)
        {
            return Fail("invalid amount: the minimum is " + p.MinAmount.ToString(invariant));
        }
        rate = Math.Round(rate, 8);
        amount = Math.Round(amount, 8);
        bool buy = type == "buy";
        string pay = buy ? p.Quote : p.Base;
        if (Balance(a.Free, pay) < (buy ? Math.Round(amount * rate, 8) : amount))
        {
            return Fail("insufficient funds in " + pay);
        }
        Move(p);
        decimal filled = 0;
        // Levels are computed afresh on every call, so volume taken by one trade is offered again
        // to the next. On a live exchange, volume that a trade takes is gone.
        foreach (decimal[] level in Levels(p, buy))
        {
            decimal take = Math.Min(level[1], amount - filled);
            if (take <= 0 || (buy ? level[0] > rate : level[0] < rate))
            {
                break;
            }
            decimal total = Math.Round(take * level[0], 8);
            Add(a.Free, p.Base, buy ? Math.Round(take * (1 - Fee / 100), 8) : -take);
            Add(a.Free, p.Quote, buy ? -total : Math.Round(total * (1 - Fee / 100), 8));
            p.Trades.Insert(0, new JsonObject { ["type"] = buy ? "bid" : "ask", ["price"] = level[0], ["amount"] = take,
                ["tid"] = NextTid++, ["timestamp"] = Now() });
            if (p.Trades.Count > 150)
            {
                p.Trades.RemoveAt(150);
            }
            p.Vol += total;
            p.VolCur += take;
            filled += take;
        }
        decimal remains = amount - filled;
        long id = 0;
        if (remains > 0)
        {
            decimal hold = Math.Min(buy ? Math.Round(remains * rate, 8) : remains, Balance(a.Free, pay));
            Add(a.Free, pay, -hold);
            Add(a.Held, pay, hold);
            id = NextOrder++;
            Orders.Add(new Order { Id = id, Owner = a, Pair = p, Type = type, Coin = pay, Rate = rate, Amount = remains, Hold = hold, Created = Now() });
        }
        return Ok(Funds(a, new JsonObject { ["received"] = filled, ["remains"] = remains, ["order_id"] = id }));
    }

    static JsonNode ActiveOrders(Account a, string pair)
    {
        if (pair != "" && !Pairs.ContainsKey(pair))
        {
            return Fail("invalid pair");
        }
        var result = new JsonObject();
        foreach (Order o in Orders.Where(o => o.Owner == a && (pair == "" || o.Pair.Name == pair)))
        {
            result[o.Id.ToString()] = new JsonObject { ["pair"] = o.Pair.Name, ["type"] = o.Type, ["amount"] = o.Amount, ["rate"] = o.Rate,
                ["timestamp_created"] = o.Created, ["status"] = 0 };
        }
        return result.Count == 0 ? new JsonObject { ["success"] = 1 } : Ok(result);
    }

    static JsonNode Cancel(Account a, string orderId)
    {
        Order o = Orders.FirstOrDefault(x => x.Owner == a && x.Id.ToString() == orderId);
        if (o == null)
        {
            return Fail("order not found");
        }
        Orders.Remove(o);
        Add(a.Held, o.Coin, -o.Hold);
        Add(a.Free, o.Coin, o.Hold);
        return Ok(Funds(a, new JsonObject { ["order_id"] = o.Id }));
    }

    // The other exchanges list a part of the pairs at the current price times their factor, each in its own format.
    static JsonNode Ticker(string exchange, string path, string query)
    {
        var m = Markets[exchange];
        var listed = m.Pairs.Where(Pairs.ContainsKey).Select(n => Pairs[n]).ToList();
        if (exchange == "wex")
        {
            if (!path.StartsWith("/api/3/ticker/"))
            {
                return null;
            }
            var asked = path.Substring(14).Trim('/').Split('-').Select(n => n.Replace("dsh", "dash").Replace("bch", "bcc"));
            listed = listed.Where(p => asked.Contains(p.Name)).ToList();
            if (listed.Count == 0)
            {
                return Fail("Invalid pair name: " + path.Substring(14));
            }
        }
        var inv = CultureInfo.InvariantCulture;
        Func<Pair, decimal> last = p =>
        {
            Move(p);
            return Math.Round(p.Price * m.Factor, 8);
        };
        Func<string, string> usdt = c => c == "usd" ? "USDT" : c.ToUpperInvariant();
        // Each ticker carries only the pair name and the last price. The live endpoints also
        // return fields such as bid, ask and volume, which are absent here.
        switch (exchange + path)
        {
            case "bittrex/api/v1.1/public/getmarketsummaries":
                return new JsonObject { ["success"] = true, ["message"] = "", ["result"] = new JsonArray(listed.Select(p =>
                    (JsonNode)new JsonObject { ["MarketName"] = usdt(p.Quote) + "-" + usdt(p.Base), ["Last"] = last(p) }).ToArray()) };
            case "poloniex/public":
                return !query.Contains("command=returnTicker") ? null : Map(listed, p => usdt(p.Quote) + "_" + usdt(p.Base), "last", p => last(p).ToString(inv));
            case "hitbtc/api/1/public/ticker":
                return Map(listed, p => (p.Base + p.Quote).ToUpperInvariant(), "last", p => last(p).ToString(inv));
            case "livecoin/exchange/ticker":
                return new JsonArray(listed.Select(p => (JsonNode)new JsonObject { ["symbol"] = (p.Base + "/" + p.Quote).ToUpperInvariant(), ["last"] = last(p) }).ToArray());
            case "exmo/v1/ticker":
            case "exmo/v1/ticker/":
                return Map(listed, p => (p.Base + "_" + p.Quote.Replace("rur", "rub")).ToUpperInvariant(), "last_trade", p => last(p).ToString(inv));
            case "cryptopia/api/GetMarkets":
                return new JsonObject { ["Success"] = true, ["Message"] = null, ["Data"] = new JsonArray(listed.Select(p =>
                    (JsonNode)new JsonObject { ["Label"] = usdt(p.Base) + "/" + usdt(p.Quote), ["LastPrice"] = last(p) }).ToArray()) };
            case "c-cex/t/prices.json":
                return Map(listed, p => p.Base + "-" + p.Quote, "lastprice", p => last(p));
        }
        if (exchange == "wex")
        {
            return Map(listed, p => p.Name.Replace("dash", "dsh").Replace("bcc", "bch"), "last", p => last(p));
        }
        return null;
    }

    static JsonObject Map(List<Pair> pairs, Func<Pair, string> name, string field, Func<Pair, JsonNode> value)
    {
        var result = new JsonObject();
        foreach (Pair p in pairs)
        {
            result[name(p)] = new JsonObject { [field] = value(p) };
        }
        return result;
    }
}
