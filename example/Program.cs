// The host's part and no more: one till request as JSON on standard input goes to PosProc.General, and the result
// (or the MsgInfo when General returns false) is printed as JSON.
using System;
using AlneTro.Proc;
using CommonService.PubData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Example
{
    public class Program
    {
        public static int Main()
        {
            object reqObj = JObject.Parse(Console.In.ReadToEnd());
            object resObj;
            MsgInfo msgInfo;
            bool ok = PosProc.General(reqObj, out resObj, out msgInfo);
            Console.WriteLine(JsonConvert.SerializeObject(ok ? resObj : msgInfo, Formatting.Indented));
            return ok ? 0 : 1;
        }
    }
}
