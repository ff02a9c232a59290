// Stand-in of the scan-to-pay gateway, an outside server that can't be had here. It serves /passivepay, /query, /refund and
// /refundquery over HTTP on a localhost address, checks each message's sign against the accessid and secret pairs it is
// given, and keeps the sales and refunds it records in memory while it runs. Statuses: 1 success, 2 failed, 3 closed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace Gateway
{
    public class GatewayServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IDictionary<string, string> secrets;
        private readonly List<Dictionary<string, object>> sales = new List<Dictionary<string, object>>();
        private readonly List<Dictionary<string, object>> refunds = new List<Dictionary<string, object>>();
        private int seq;

        /// <summary>
        /// Starts serving on url (such as http://127.0.0.1:8510), accepting the accessid/secret pairs in secrets.
        /// </summary>
        public GatewayServer(string url, IDictionary<string, string> secrets)
        {
            this.secrets = secrets;
            listener.Prefixes.Add(url.TrimEnd('/') + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Gateway URL ACCESSID=SECRET [ACCESSID=SECRET ...]
        /// </summary>
        public static void Main(string[] args)
        {
            new GatewayServer(args[0], args.Skip(1).Select(a => a.Split('=', 2)).ToDictionary(p => p[0], p => p[1]));
            Console.WriteLine("gateway stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }
                Dictionary<string, object> reply;
                try
                {
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string path = ctx.Request.Url.AbsolutePath;
                    reply = Handle(path.Substring(path.LastIndexOf('/') + 1), JsonSerializer.Deserialize<Dictionary<string, string>>(body));
                }
                catch (Exception ex)
                {
                    reply = Reply(40000, "报文错误:" + ex.Message);
                }
                byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(reply);
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private Dictionary<string, object> Handle(string name, Dictionary<string, string> body)
        {
            string secret;
            if (!secrets.TryGetValue(Get(body, "accessid") ?? "", out secret))
                return Reply(40001, "accessid不存在");
            // Sign: the keys other than sign with a value, in ordinal order, as k=v&k=v, the secret appended, MD5 in upper-case hex.
            string text = string.Join("&", body.Where(p => p.Key != "sign" && !string.IsNullOrEmpty(p.Value))
                .OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value)) + secret;
            if (Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))) != Get(body, "sign"))
                return Reply(40002, "签名错误");
            switch (name)
            {
                case "passivepay":
                    return Pay(body);
                case "query":
                    Dictionary<string, object> sale = Find(sales, body, "out_trade_no", "trade_no", "channel_trade_no");
                    return sale == null ? Failed("trade_status", "TRADE_NOT_EXIST", "交易不存在") : Success("trade_status", sale);
                case "refund":
                    return Refund(body);
                case "refundquery":
                    Dictionary<string, object> refund = Find(refunds, body, "refund_no", "out_refund_no", "channel_trade_no");
                    return refund == null ? Failed("refund_status", "REFUND_NOT_EXIST", "退款不存在") : Success("refund_status", refund);
                default:
                    return Reply(40004, "接口不存在:" + name);
            }
        }

        private Dictionary<string, object> Pay(Dictionary<string, string> body)
        {
            // The channel comes from the auth code's first two digits.
            string code = Get(body, "auth_code") ?? "";
            int prefix;
            int.TryParse(code.Length >= 2 ? code.Substring(0, 2) : "", out prefix);
            string type = prefix >= 10 && prefix <= 15 ? "WXP" : prefix >= 25 && prefix <= 30 ? "ALP" : prefix == 62 ? "UNIONQR" : null;
            if (type == null)
                return Failed("trade_status", "AUTH_CODE_INVALID", "支付码无效");
            decimal amount = Amount(Get(body, "total_amount"));
            Dictionary<string, object> sale = new Dictionary<string, object>
            {
                ["out_trade_no"] = Get(body, "out_trade_no"),
                ["trade_no"] = NewNo("T"),
                ["channel_trade_no"] = NewNo("C"),
                ["trade_type"] = type,
                ["total_amount"] = Yuan(amount),
                ["refunded_amount"] = Yuan(0),
                ["remanent_amount"] = Yuan(amount),
                ["trade_end_time"] = Now(),
            };
            sales.Add(sale);
            return Success("trade_status", sale);
        }

        private Dictionary<string, object> Refund(Dictionary<string, string> body)
        {
            Dictionary<string, object> sale = Find(sales, body, "out_trade_no", "trade_no", "channel_trade_no");
            if (sale == null)
                return Failed("refund_status", "TRADE_NOT_EXIST", "原交易不存在");
            decimal amount = Amount(Get(body, "refund_amount"));
            decimal left = Amount((string)sale["remanent_amount"]);
            if (amount > left)
                return Failed("refund_status", "REFUND_AMOUNT_EXCEED", "退款金额超过剩余可退金额");
            sale["refunded_amount"] = Yuan(Amount((string)sale["refunded_amount"]) + amount);
            sale["remanent_amount"] = Yuan(left - amount);
            Dictionary<string, object> refund = new Dictionary<string, object>
            {
                ["refund_no"] = NewNo("R"),
                ["out_refund_no"] = Get(body, "out_refund_no"),
                ["channel_trade_no"] = sale["channel_trade_no"],
                ["trade_type"] = sale["trade_type"],
                ["refund_amount"] = Yuan(amount),
                ["total_amount"] = sale["total_amount"],
                ["refunded_amount"] = sale["refunded_amount"],
                ["remanent_amount"] = sale["remanent_amount"],
                ["trade_end_time"] = Now(),
            };
            refunds.Add(refund);
            return Success("refund_status", refund);
        }

        /// <summary>
        /// The latest record whose value of one of keys equals the message's non-empty value of that key.
        /// </summary>
        private static Dictionary<string, object> Find(List<Dictionary<string, object>> records, Dictionary<string, string> body, params string[] keys)
        {
            return records.LastOrDefault(r => keys.Any(k => !string.IsNullOrEmpty(Get(body, k)) && Get(body, k) == (string)r[k]));
        }

        private static Dictionary<string, object> Success(string statusName, Dictionary<string, object> record)
        {
            Dictionary<string, object> reply = Reply(10000, "成功");
            foreach (KeyValuePair<string, object> p in record)
                reply[p.Key] = p.Value;
            reply[statusName] = 1;
            return reply;
        }

        private static Dictionary<string, object> Failed(string statusName, string errorCode, string errorMsg)
        {
            Dictionary<string, object> reply = Reply(10000, "成功");
            reply[statusName] = 2;
            reply["error_code"] = errorCode;
            reply["error_msg"] = errorMsg;
            return reply;
        }

        private static Dictionary<string, object> Reply(int code, string msg)
        {
            return new Dictionary<string, object> { ["return_code"] = code, ["return_msg"] = msg };
        }

        private static string Get(Dictionary<string, string> body, string key)
        {
            string value;
            return body.TryGetValue(key, out value) ? value : null;
        }

        private string NewNo(string prefix)
        {
            return prefix + DateTime.Now.ToString("yyyyMMddHHmmss") + (++seq).ToString("D6");
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static decimal Amount(string yuan)
        {
            return decimal.Parse(yuan, CultureInfo.InvariantCulture);
        }

        private static string Yuan(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
