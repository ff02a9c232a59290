// Stand-in of the maker's common library CommonService (not here): the log, written to standard error.
using System;

namespace CommonService
{
    public class LogHelper
    {
        public static void Info(string message, string name)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " INFO " + name + " " + message);
        }
    }
}
