// Stand-in of the maker's common library CommonService (not here): the MD5 digest used to sign gateway messages.
using System;
using System.Security.Cryptography;
using System.Text;

namespace CommonService.Utils.Crypto
{
    public class EncryptUtils
    {
        /// <summary>
        /// MD5 of text in the given charset, as lower-case hex.
        /// </summary>
        public static string GetMD5(string text, string charset)
        {
            return Convert.ToHexStringLower(MD5.HashData(Encoding.GetEncoding(charset).GetBytes(text)));
        }
    }
}
