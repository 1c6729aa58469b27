/*
 * Display helpers: CutString shortens text with a trailing "...". alertMessage builds an alert,
 * optionally followed by a redirect, and hands it to Global.WriteScript, which decides where the
 * script is placed.
 */
using System;
using System.Web;

namespace sydania.Utility
{
    /// <summary>
    /// 页面显示辅助方法
    /// </summary>
    public static class UserMenu
    {
        /// <summary>
        /// 截取字符串，超出长度时截断并加"..."
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="length">保留的字符数</param>
        /// <returns>截取后的字符串</returns>
        public static string CutString(string str, int length)
        {
            if (str == null)
                return "";
            if (str.Length <= length)
                return str;
            // Example: "abcdef" with length 3 gives "abc...", so a cut result is length + 3
            // characters.
            return str.Substring(0, length) + "...";
        }

        /// <summary>
        /// 弹出提示信息，地址不为空时随后转到该地址
        /// </summary>
        /// <param name="url">转向地址，空字符串表示不转向</param>
        /// <param name="message">提示信息</param>
        public static void alertMessage(string url, string message)
        {
            string script = "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');";
            if (!string.IsNullOrEmpty(url))
                script += "location.href='" + HttpUtility.JavaScriptStringEncode(url) + "';";
            Global.WriteScript(script);
        }
    }
}
