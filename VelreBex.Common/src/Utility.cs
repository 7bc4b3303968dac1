/*
 * Static helpers for web pages: they escape and shorten text, turn strings into integers, measure
 * text width, change [emN] codes into image tags, build random digit codes and time-stamped names,
 * and read the request URL and client address from the current HttpContext. The methods work on
 * their own, except that CheckInt relies on IsNumeric and RndNum draws each digit through NextInt.
 * The request helpers need a current HTTP request.
 */
using System;
using System.Security.Cryptography;
using System.Web;

namespace VelreBex.Common
{
    /// <summary>
    /// 系统公共函数
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// 过滤字符
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string CheckStr(string v)
        {
            // Null or empty input returns an empty string before trimming, so the replacements
            // below never see null.
            if (v == null || v == "") 
                return "";
            else 
                v = v.Trim();

            // Angle brackets become HTML entities and pipes are removed, so " a<b|c " becomes
            // "a&lt;bc".
            v = v.Replace(">", "&gt;");
            v = v.Replace("<", "&lt;");
            v = v.Replace("|", "");
            v = v.Replace("||", "");
            v = v.Replace("|||", "");
            // Single quotes are encoded last.
            v = v.Replace("'", "&#39;");

            return v;
        }

        /// <summary>
        /// 将字符串转换为整数，null、空字符串或无法转换的字符串返回0
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static int CheckInt(string v)
        {
            // IsNumeric parses the text once as a test, and then it is parsed again. Text that
            // would overflow Int32, such as "99999999999", fails the test and yields 0.
            if (v == null || v == "" || !IsNumeric(v)) 
                return 0;
            else 
                return Convert.ToInt32(v);
        }

        /// <summary>
        /// 验证一个字符串能否转换为整数
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static bool IsNumeric(string v)
        {
            // Any exception from the conversion, whether a format or an overflow error, counts as
            // "not an integer".
            try
            {
                Convert.ToInt32(v);
                return true;
            }
            catch
            {
                return false;
            }
        }


        #region 测量字符串的长度

        /// <summary>
        /// Characters up to 0x7F count as 1 and every other char counts as 2, so "ab中" measures 4.
        /// </summary>
        static public int Length(string v)
        {
            int i, k = 0;
            for (i = 0; i < v.Length; i++)
            {
                char s = v[i];
                if (s <= 0x7f) k = k + 1; else k = k + 2;
            }
            return k;
        }
        #endregion



        /// <summary>
        ///  UBB转表情
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static string UBB(string v)
        {
            if (v == "") return "";
            // Each [emN] code with digits N becomes an img tag for /Images/Emote/N.gif. For
            // example, "[em12]" gives src '/Images/Emote/12.gif'.
            v = System.Text.RegularExpressions.Regex.Replace(v, "\\[em(\\d+)\\]", "<img alt='' src='/Images/Emote/$1.gif' />");
            return v;
        }

        /// <summary>
        /// 截取字符串，超出长度时在末尾加上...
        /// </summary>
        /// <param name="s"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        public static string Substring(string s, int l)
        {
            // The result can be l+3 characters long because "..." is added after the cut: "abcdef"
            // with l=3 gives "abc...".
            if (s.Length > l)
                return s.Substring(0, l) + "...";
            else
                return s;
        }

        /// <summary>
        /// 截取字符串  
        /// </summary>
        /// <param name="str"></param>
        /// <param name="Length"></param>
        /// <returns></returns>
        public static string Truncated(string str, int Length)
        {
            // Same cut as Substring, but no ellipsis is added.
            if (str.Length > Length)
                return str.Substring(0, Length);
            else
                return str;
        }

        /// <summary>
        /// 生成随机串
        /// </summary>
        /// <param name="VcodeNum"></param>
        /// <returns></returns>
        public static string RndNum(int VcodeNum)
        {
            string allChar = "0,1,2,3,4,5,6,7,8,9"; //所有候选组成验证码的字符，可以用中文
            string[] allCharArray = allChar.Split(',');//拆分成字符数组
            string randomCode = "";
            int previous = -1;//记录上次随机数值，尽量避免产生几个一样的随机数

            using (RandomNumberGenerator rand = RandomNumberGenerator.Create())
            {
                // The loop runs VcodeNum times, so zero or less returns an empty string.
                for (int i = 1; i < VcodeNum + 1; i++)
                {
                    int t = NextInt(rand, allCharArray.Length);//获取随机数
                    // When two adjacent digits match, the whole code is built again from scratch
                    // by recursion. A returned code therefore never has the same digit twice in a
                    // row.
                    if (previous != -1 && previous == t)
                    {
                        return RndNum(VcodeNum);//如果获取的随机数重复，则递归调用
                    }
                    previous = t;//把本次产生的随机数记录起来
                    randomCode += allCharArray[t];//组合成一个随机串
                }
            }
            return randomCode;
        }

        /// <summary>
        /// 获取 0 到 max-1 之间的安全随机数
        /// </summary>
        private static int NextInt(RandomNumberGenerator rng, int max)
        {
            byte[] buffer = new byte[4];
            // Rejection sampling: limit is the largest multiple of max within uint range. For max
            // 10, uint.MaxValue % 10 is 5, so limit is 4294967290. Values from there up are drawn
            // again, which leaves each remainder 0–9 equally likely.
            uint limit = uint.MaxValue - uint.MaxValue % (uint)max;
            uint value;
            do
            {
                rng.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(value % (uint)max);
        }

        /// <summary>
        /// 获取完整URL
        /// </summary>
        /// <returns></returns>
        public static string getUrl()
        {
            string url = "";
            // Only the exact value "off" selects http; any other value, including null, selects
            // https.
            if (System.Web.HttpContext.Current.Request.ServerVariables["HTTPS"] == "off")
                url = "http://";
            else
                url = "https://";                
            url += System.Web.HttpContext.Current.Request.ServerVariables["SERVER_NAME"];
            // The port is added to the URL whenever it is not "80".
            if (System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"] != "80")
                url = url + ":" + System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
            url += System.Web.HttpContext.Current.Request.RawUrl;
            return url;
        }
        
        /// <summary>
        /// 获取访客ip地址
        /// </summary>
        /// <returns></returns>
        public static string getClientIP()
        {
            // The forwarded header comes first, then REMOTE_ADDR, then UserHostAddress. The header
            // value is returned exactly as received.
            string strIP = System.Web.HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];   
            if (strIP == null || strIP == string.Empty)
                strIP = System.Web.HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];    
            if (strIP == null || strIP == string.Empty)               
                strIP = System.Web.HttpContext.Current.Request.UserHostAddress;  
            return strIP;
        }

        /// <summary>
        /// 按照日期时间+随机数生产新名称
        /// </summary>
        /// <returns></returns>
        public static string DateRndName(Random ra)
        {
            // The parts are zero-padded to two digits, giving a local-time stamp in yyyyMMddHHmmss
            // form.
            DateTime now = System.DateTime.Now;
            
            string filename = null;
            string year = now.Year.ToString();
            string month = now.Month.ToString();
            if (month.Length < 2) month = "0" + month;
            string day = now.Day.ToString();
            if (day.Length < 2) day = "0" + day;
            string hour = now.Hour.ToString();
            if (hour.Length < 2) hour = "0" + hour;
            string minute = now.Minute.ToString();
            if (minute.Length < 2) minute = "0" + minute;
            string second = now.Second.ToString();
            if (second.Length < 2) second = "0" + second;
            filename = filename + year + month + day + hour + minute + second;

            // Random.Next excludes its upper bound, so the prefix is 1000–9998. The name is four
            // random digits followed by the 14-digit stamp, 18 characters in all.
            filename = ra.Next(1000, 9999).ToString() + filename;

            return filename;
        }
    }
}
