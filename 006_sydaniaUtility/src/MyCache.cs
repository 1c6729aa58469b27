/*
 * Wraps the ASP.NET application cache (HttpRuntime.Cache) in static helpers that read, store and
 * remove entries by string key. Every Insert overload sets an absolute expiry measured from the
 * current local time and turns off sliding expiration, so an entry drops out at a fixed moment
 * however often it is read. The enum overload forwards to the minutes overload, while the
 * four-argument overload picks seconds, minutes or hours from a mode code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace sydania.Utility
{
    public static class MyCache
    {
        /// <summary>
        /// 缓存时间
        /// </summary>
        public const int CACHE_TIME = 180;
        /// <summary>
        /// 系统配置的缓存
        /// </summary>
        public const string App_Key = "AppSettings";
        /// <summary>
        /// 系统IP封装
        /// </summary>
        public const string SheildIP_Table = "SheildIP_Table";
        /// <summary>
        /// 在线客服状态
        /// </summary>
        public const string OnlineSerivce_SessionID = "OnlineSerivce_SessionID";
        /// <summary>
        /// 根据key获取缓存
        /// </summary>
        /// <param name="key">缓存key</param>
        /// <returns>返回缓存对象</returns>
        public static object Get(string key)
        {
            // A missing or expired key yields null rather than throwing.
            if (HttpRuntime.Cache[key] != null)
                return HttpRuntime.Cache[key];
            return null;
        }

        /// <summary>
        /// 把对象添加到Cache中
        /// </summary>
        /// <param name="key">缓存key</param>
        /// <param name="obj">缓存对象</param>
        public static void Insert(string key, object obj, int min)
        {
            // Absolute expiry only: min minutes from now, so 30 keeps the entry until half an hour
            // after insertion; TimeSpan.Zero disables sliding renewal on access.
            HttpRuntime.Cache.Insert(key, obj, null, DateTime.Now.AddMinutes(min), System.TimeSpan.Zero);
        }
        /// <summary>
        /// 按缓存时间等级把对象添加到Cache中
        /// </summary>
        public static void Insert(string key, object obj, Caching.CachingExpiration expiration)
        {
            // The enum's underlying integer is taken as a count of minutes.
            Insert(key, obj, (int)expiration);
        }
        /// <summary>
        /// 添加缓存，可直接指定累积时间为多少秒、分钟和小时
        /// </summary>
        /// <param name="key">存储key</param>
        /// <param name="obj">存储值</param>
        /// <param name="amount">累积时间数量</param>
        /// <param name="timeModel">增加模式，1秒、2分钟、其他为小时</param>
        public static void Insert(string key, object obj, int amount, int timeModel)
        {
            DateTime dt = DateTime.Now;
            // Mode 1 means seconds, 2 means minutes, and any other value means hours; for example
            // amount 5 with mode 3 expires five hours from now.
            if (timeModel == 1)
            {
                dt = dt.AddSeconds(amount);
            }
            else if (timeModel == 2)
            {
                dt = dt.AddMinutes(amount);
            }
            else
            {
                dt = dt.AddHours(amount);
            }
            HttpRuntime.Cache.Insert(key, obj, null, dt, System.TimeSpan.Zero);
        }
        /// <summary>
        /// 把对象从Cache中移除
        /// </summary>
        /// <param name="key">缓存key</param>
        public static void Remove(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
    }
}
