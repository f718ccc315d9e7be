using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Globalization;
using System.Security.Cryptography;

namespace End.HttpHelper
{
    public class Util
    {
        #region "工具方法"       
        /// <summary>
        /// One Random shared by both random-string helpers, so calls made close together don't each
        /// start from a new time-based seed.
        /// </summary>
        private static Random rd = new Random();
        private static String strs = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        private static String numbs = "0123456789";
        public static string GetInputValueByName(string name, string html) {
            // Double quotes become single quotes first so the pattern has only one quote style to
            // handle; it needs name before value in a self-closing tag, so <input name='t'
            // value='abc' /> gives abc.
            html = html.Replace('"', '\'');
            Regex re = new Regex("\\<input .*?name='" + Regex.Escape(name) + "'.*?value='(.*?)'.*?\\/>");
            Match m = re.Match(html);
            // Returns the first capture; when there is no match, Groups[1].Value is the empty
            // string.
            if (m.Groups.Count > 1)
            {
                return m.Groups[1].Value;
            }
            else {
                return "";
            }
        }

        public static string GetMd5Str(string str)
        {

            MD5 md = new MD5CryptoServiceProvider();
            byte[] pwd = md.ComputeHash(Encoding.UTF8.GetBytes(str));
            // Uppercase hex with no separators: 32 characters for the 16-byte hash.
            return  BitConverter.ToString(pwd).Replace("-", "");
        }

        public static string GetRandomStr(int length)
        {
            string res = "";
            for (int i = 0; i < length; i++)
            {
                // Each character is drawn uniformly from the 52 letters; a length of 0 gives "".
                res += strs[rd.Next(strs.Length)].ToString();
            }
            return res;
        }

        public static string GetRandomNum(int length)
        {
            string res = "";
            for (int i = 0; i < length; i++)
            {
                res += numbs[rd.Next(numbs.Length)].ToString();
            }
            return res;
        }

        /// <summary>
        /// Matches a backslash, a 'u' and exactly four hex digits, in either case.
        /// </summary>
        private static Regex reUniCode = new Regex(@"\\u[0123456789abcdef]{4}", RegexOptions.IgnoreCase);
       

        public static string ConvertUnicodeStringToChinese(string unicodeString)
        {
            if (string.IsNullOrEmpty(unicodeString)) return string.Empty;
            string result = unicodeString;
            MatchCollection mc = reUniCode.Matches(unicodeString);
            foreach (Match m in mc)
            {
                result = result.Replace(m.Value, ConvertUnicodeStringToChar(m.Value).ToString());
            }
            return result;
        }
        private static char ConvertUnicodeStringToChar(string str)
        {
            // Removes the leading two characters and parses the remaining four as hex.
            return (char)int.Parse(str.Remove(0, 2), NumberStyles.HexNumber);
        }
        /// <summary>
        /// 根据Cookie的名称获取对应的值
        /// </summary>
        public static string GetCookieValueByKey(string key,CookieContainer cc)
        {
         

            // The same reflection walk as Helper.GetCookieValueByKey, but over the container
            // passed in.
            System.Collections.Hashtable table = (System.Collections.Hashtable)cc.GetType().InvokeMember("m_domainTable",

            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField |

            System.Reflection.BindingFlags.Instance, null, cc, new object[] { });

            foreach (object pathList in table.Values)
            {
                System.Collections.SortedList lstCookieCol = (System.Collections.SortedList)pathList.GetType().InvokeMember(

                "m_list", System.Reflection.BindingFlags.NonPublic |

                System.Reflection.BindingFlags.GetField | System.Reflection.BindingFlags.Instance,

                null, pathList, new object[] { });

                foreach (CookieCollection colCookies in lstCookieCol.Values)

                    foreach (Cookie c in colCookies)
                    {
                        if (c.Name.ToUpper() == key.ToUpper())
                            return c.Value;
                    }
            }
            return "";
        }

        #endregion
    }
}
