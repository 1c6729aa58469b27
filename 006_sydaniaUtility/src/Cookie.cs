/*
 * Reads and writes cookie values for the current ASP.NET request in one of two modes chosen by the
 * constructor. With no cookie name, each key is its own cookie. With a name, each key is a subkey
 * inside that one cookie. Reads and writes both find the cookie through GetHttpCookie, which
 * prefers a cookie already set on the response in this request, so a value written earlier in the
 * same request is read back and its sibling subkeys survive the next write. Values are URL-encoded
 * on write and decoded on read.
 */
using System;
using System.Linq;
using System.Web;

namespace sydania.Utility
{
    /// <summary>
    /// Cookie读写。
    /// 用Cookie()创建时，key就是Cookie名称；用Cookie(名称, 分钟)创建时，key是该Cookie下的子键，
    /// 写入时设置过期时间为当前时间加上指定分钟数。值以URL编码保存。
    /// </summary>
    public class Cookie
    {
        private string _cookieName;
        /// <summary>
        /// Minutes counted from the moment of writing. 0 or less leaves Expires unset, so the
        /// browser keeps the cookie only for the session.
        /// </summary>
        private int _expires;

        /// <summary>
        /// 以key作为Cookie名称，写入的是会话Cookie
        /// </summary>
        public Cookie()
        {
            _cookieName = null;
            _expires = 0;
        }

        /// <summary>
        /// 指定Cookie名称和保存时间
        /// </summary>
        /// <param name="cookieName">Cookie名称</param>
        /// <param name="expires">保存时间（分钟），0为会话Cookie</param>
        public Cookie(string cookieName, int expires)
        {
            _cookieName = cookieName;
            _expires = expires;
        }

        /// <summary>
        /// 读取Cookie数据，没有时返回空字符串
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>值</returns>
        public string GetCookieData(string key)
        {
            HttpCookie cookie = GetHttpCookie(_cookieName ?? key);
            if (cookie == null)
                return "";
            string value = _cookieName == null ? cookie.Value : cookie.Values[key];
            if (value == null)
                return "";
            return HttpUtility.UrlDecode(value);
        }

        /// <summary>
        /// 写入Cookie数据，同一Cookie下的其它子键保留不变
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public void SetCookie(string key, string value)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return;
            string name = _cookieName ?? key;
            HttpCookie cookie = new HttpCookie(name);
            if (_cookieName == null)
            {
                cookie.Value = HttpUtility.UrlEncode(value ?? "");
            }
            else
            {
                // Existing subkeys are copied into the new cookie so writing one subkey keeps the
                // others: with a=1 and b=2 stored, SetCookie("b", "3") sends a=1 and b=3.
                HttpCookie old = GetHttpCookie(name);
                if (old != null && old.HasKeys)
                {
                    foreach (string k in old.Values.AllKeys)
                    {
                        if (k != null)
                            cookie.Values[k] = old.Values[k];
                    }
                }
                cookie.Values[key] = HttpUtility.UrlEncode(value ?? "");
            }
            cookie.Path = "/";
            if (_expires > 0)
                cookie.Expires = DateTime.Now.AddMinutes(_expires);
            context.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// 取得Cookie：本次请求已写入的优先，否则取请求带来的
        /// </summary>
        private static HttpCookie GetHttpCookie(string name)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return null;
            // Response.Cookies.Get creates and adds an empty cookie when the name is missing, so
            // the name is checked first and the request cookie is used otherwise.
            if (context.Response.Cookies.AllKeys.Contains(name))
                return context.Response.Cookies.Get(name);
            return context.Request.Cookies.Get(name);
        }
    }
}
