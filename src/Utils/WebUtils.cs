/*
 * Joins a sorted dictionary into a key=value string with '&' between pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlneTro.Utils
{
    public class WebUtils
    {
        /// <summary>
        /// 把数组所有元素，按照“参数=参数值”的模式用“&”字符拼接成字符串
        /// </summary>
        /// <param name="dicArray">需要拼接的数组</param>
        /// <returns>拼接完成以后的字符串</returns>
        public static string CreateLinkString(SortedDictionary<string, string> dicArray)
        {
            StringBuilder prestr = new StringBuilder();
            // Pairs come out in the dictionary's key order, and neither keys nor values are
            // URL-encoded. For example, {"b":"2","a":"1"} gives "a=1&b=2".
            foreach (KeyValuePair<string, string> temp in dicArray)
            {
                prestr.Append(temp.Key + "=" + temp.Value + "&");
            }
            // The trailing '&' is removed only when something was appended, so an empty dictionary
            // returns an empty string.
            int nLen = prestr.Length;
            if (nLen > 0)
            {
                prestr.Remove(nLen - 1, 1);
            }
            return prestr.ToString();
        }
    }
}
