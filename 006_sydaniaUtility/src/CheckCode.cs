/*
 * Keeps a check code in a cookie encrypted by myDESEncryptor: SetCheckCode writes it on the
 * current response, and ValidateCode reads it back from the request, decrypts it and compares it
 * with user input.
 */
using System;
using System.Web;

namespace sydania.Utility
{
    /// <summary>
    /// 验证码的保存与校验。
    /// 验证码经DES加密后保存在Cookie中（登录的AJAX方法没有Session）。
    /// </summary>
    public static class CheckCode
    {
        private const string CookieName = "sydaniaCheckCode";

        /// <summary>
        /// 保存验证码
        /// </summary>
        /// <param name="code">验证码</param>
        public static void SetCheckCode(string code)
        {
            HttpCookie cookie = new HttpCookie(CookieName, new myDESEncryptor().DesEncrypt(code));
            // Path "/" makes the browser send the cookie for every path on the site, not only the
            // page that set it.
            cookie.Path = "/";
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// 校验验证码，不区分大小写
        /// </summary>
        /// <param name="code">用户输入的验证码</param>
        /// <returns>是否正确</returns>
        public static bool ValidateCode(string code)
        {
            if (string.IsNullOrEmpty(code))
                return false;
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(CookieName);
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
                return false;
            try
            {
                string saved = new myDESEncryptor().DesDecrypt(cookie.Value);
                // Input is trimmed but the saved value is not, and case is ignored, so saved "aB3"
                // matches " AB3 ". An empty decrypted value never matches, and any exception from
                // decrypting or comparing is caught below and gives false.
                return saved.Length > 0 && string.Equals(saved, code.Trim(), StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
