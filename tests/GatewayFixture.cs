using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using CommonService.Utils.Db;
using Gateway;

namespace AlneTro.Tests
{
    /// <summary>
    /// Starts the gateway stand-in on a free localhost port and points the tests' own POS_INTERFACE rows at it:
    /// Good (the accepted pair), WrongSecret, and Unreachable (a port where nothing listens).
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        /// <summary>
        /// Interface ids as the tests pass them in InterfaceId; SaveInterface parses each with
        /// int.Parse for the ID column.
        /// </summary>
        public const string Good = "9001", WrongSecret = "9002", Unreachable = "9003";

        private readonly GatewayServer server;

        public GatewayFixture()
        {
            string url = "http://127.0.0.1:" + FreePort();
            server = new GatewayServer(url, new Dictionary<string, string> { ["TESTKEY"] = "testsecret" });
            SaveInterface(Good, url, "testsecret");
            SaveInterface(WrongSecret, url, "wrongsecret");
            SaveInterface(Unreachable, "http://127.0.0.1:" + FreePort(), "testsecret");
        }

        public void Dispose()
        {
            server.Dispose();
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port; it is stopped again right away
            // so the gateway or nobody can bind it.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static void SaveInterface(string id, string url, string secret)
        {
            // The upsert replaces the rows left by earlier runs, whose random ports differ;
            // "returning ID" gives the statement rows for SelectAll, which runs it as a reader.
            DbHelper.SelectAll("insert into POS_INTERFACE (ID,NAME,APPKEY,APPSECRET,URL,VAL1,VAL2) values (:ID,'test','TESTKEY',:SECRET,:URL,'','100000009')"
                + " on conflict (ID) do update set APPKEY = excluded.APPKEY, APPSECRET = excluded.APPSECRET, URL = excluded.URL returning ID",
                new { ID = int.Parse(id), SECRET = secret, URL = url });
        }
    }
}
