/*
 * Static helpers for WebForms pages: reading request parameters and appSettings, checking strings,
 * formatting dates with Chinese wording, emitting client script, and sending an HTML table as an
 * Excel download. They also turn a DataTable into a delimited string and back, and keep a
 * serialized object in a cookie. Request, IPAddress, Url, WriteScript and getHttpCookieObject
 * return an empty or default result when HttpContext.Current is null. The integer reader builds on
 * Request. The DataTable pair relies on matching escape and value-conversion helpers, so a string
 * written by one reads back with the other.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;

namespace sydania.Utility
{
    /// <summary>
    /// 公共静态方法：请求参数、配置、字符串、日期、HTML、Cookie与Excel输出
    /// </summary>
    public static class Global
    {
        #region 请求参数
        /// <summary>
        /// 取得请求参数（先QueryString后Form），没有时返回空字符串
        /// </summary>
        /// <param name="name">参数名</param>
        /// <returns>参数值</returns>
        public static string Request(string name)
        {
            return Request(name, "");
        }

        /// <summary>
        /// 取得请求参数（先QueryString后Form），没有或为空时返回默认值
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>参数值</returns>
        public static string Request(string name, string defaultValue)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return defaultValue;
            // QueryString wins whenever the key is present in it, even with an empty value. For
            // "?id=" together with a posted id=5, the value is "", Form is not read, and the
            // default is returned.
            string value = context.Request.QueryString[name];
            if (value == null)
                value = context.Request.Form[name];
            if (string.IsNullOrEmpty(value))
                return defaultValue;
            return value;
        }

        /// <summary>
        /// 取得整数请求参数的字符串形式，不是整数时返回"0"
        /// </summary>
        /// <param name="name">参数名</param>
        /// <returns>整数字符串</returns>
        public static string RequestInt(string name)
        {
            return RequestInt(name, 0).ToString();
        }

        /// <summary>
        /// 取得整数请求参数，没有或不是整数时返回默认值
        /// </summary>
        /// <param name="name">参数名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>整数</returns>
        public static int RequestInt(string name, int defaultValue)
        {
            int result;
            // Request already maps a missing parameter to "", which fails parsing. Surrounding
            // spaces are trimmed first, so " 12 " gives 12. "1.5" or an out-of-range value such as
            // "3000000000" gives the default.
            if (int.TryParse(Request(name).Trim(), out result))
                return result;
            return defaultValue;
        }

        /// <summary>
        /// 取得经过URL解码的请求参数
        /// </summary>
        /// <param name="name">参数名</param>
        /// <returns>解码后的值</returns>
        public static string RequestUrlDecode(string name)
        {
            return HttpUtility.UrlDecode(Request(name));
        }

        /// <summary>
        /// 客户端IP地址
        /// </summary>
        public static string IPAddress
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                    return "";
                return context.Request.UserHostAddress ?? "";
            }
        }

        /// <summary>
        /// 当前请求的完整地址
        /// </summary>
        public static string Url
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                    return "";
                return context.Request.Url.ToString();
            }
        }
        #endregion

        #region 配置
        /// <summary>
        /// 读取appSettings配置项，没有时返回空字符串
        /// </summary>
        /// <param name="key">配置键</param>
        /// <returns>配置值</returns>
        public static string GetApp(string key)
        {
            return ConfigurationManager.AppSettings[key] ?? "";
        }
        #endregion

        #region 字符串
        /// <summary>
        /// HTML编码
        /// </summary>
        public static string HtmlEncode(string str)
        {
            return HttpUtility.HtmlEncode(str);
        }

        /// <summary>
        /// HTML解码
        /// </summary>
        public static string HtmlDecode(string str)
        {
            return HttpUtility.HtmlDecode(str);
        }

        /// <summary>
        /// 字符串是否为null或空
        /// </summary>
        public static bool IsNullorEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// 字符串长度不超过最大长度
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="maxLength">最大长度</param>
        public static bool IsLength(string str, int maxLength)
        {
            return IsLength(str, 0, maxLength);
        }

        /// <summary>
        /// 字符串长度在最小与最大长度之间（含两端）
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="minLength">最小长度</param>
        /// <param name="maxLength">最大长度</param>
        public static bool IsLength(string str, int minLength, int maxLength)
        {
            // Null counts as length 0, so IsLength(null, 5) is true but IsLength(null, 1, 5) is
            // false.
            int length = str == null ? 0 : str.Length;
            return length >= minLength && length <= maxLength;
        }

        /// <summary>
        /// 弹出提示信息
        /// </summary>
        /// <param name="message">提示信息</param>
        public static void AlertMessage(string message)
        {
            // JavaScriptStringEncode escapes quotes and backslashes, so the message cannot close
            // the single-quoted literal.
            WriteScript("alert('" + HttpUtility.JavaScriptStringEncode(message) + "');");
        }

        /// <summary>
        /// 输出一段客户端脚本：有页面时注册为启动脚本，否则直接写入响应
        /// </summary>
        internal static void WriteScript(string script)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return;
            string block = "<script type=\"text/javascript\">" + script + "</script>";
            // On a WebForms page the block goes through RegisterStartupScript and is rendered with
            // the page. A fresh Guid key on each call keeps repeated calls from being collapsed
            // into one registration. Any other handler gets the block written straight into the
            // response at the current position.
            Page page = context.Handler as Page;
            if (page != null)
                page.ClientScript.RegisterStartupScript(typeof(Global), Guid.NewGuid().ToString(), block);
            else
                context.Response.Write(block);
        }
        #endregion

        #region 日期
        /// <summary>
        /// 距离结束时间的剩余时间，如"3天"、"5小时"、"20分钟"；已到结束时间时返回空字符串
        /// </summary>
        /// <param name="endTime">结束时间</param>
        /// <param name="now">当前时间</param>
        public static string GetTimeSpanStr(DateTime endTime, DateTime now)
        {
            // Only the largest whole unit is shown and the rest is truncated: 3 days 5 hours ahead
            // gives "3天", and 2 hours 50 minutes gives "2小时".
            TimeSpan ts = endTime.Subtract(now);
            if (ts.TotalMinutes <= 0)
                return "";
            if (ts.Days > 0)
                return ts.Days.ToString() + "天";
            if (ts.Hours > 0)
                return ts.Hours.ToString() + "小时";
            // Less than a minute ahead, Minutes is 0, so Math.Max still reports "1分钟"; 30 seconds
            // left gives "1分钟".
            return Math.Max(ts.Minutes, 1).ToString() + "分钟";
        }

        /// <summary>
        /// 发表时间的友好显示，如"刚刚"、"5分钟前"、"3小时前"、"2天前"，30天以上显示日期
        /// </summary>
        /// <param name="time">时间</param>
        public static string GetTimeStr(DateTime time)
        {
            // This is the time elapsed since the given moment. A future time gives a negative span
            // and falls into "刚刚". Units are truncated, so 90 minutes ago gives "1小时前" and 45 days
            // ago gives the formatted date.
            TimeSpan ts = DateTime.Now.Subtract(time);
            if (ts.TotalMinutes < 1)
                return "刚刚";
            if (ts.TotalHours < 1)
                return ((int)ts.TotalMinutes).ToString() + "分钟前";
            if (ts.TotalDays < 1)
                return ((int)ts.TotalHours).ToString() + "小时前";
            if (ts.TotalDays < 30)
                return ((int)ts.TotalDays).ToString() + "天前";
            return time.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// 今天是星期几，星期一为1……星期日为7
        /// </summary>
        public static int dayInWeek()
        {
            return dayInWeek(DateTime.Now);
        }

        /// <summary>
        /// 指定日期是星期几，星期一为1……星期日为7
        /// </summary>
        /// <param name="date">日期字符串</param>
        public static int dayInWeek(string date)
        {
            // DateTime.Parse uses the current culture and throws on text it cannot read, unlike
            // IsToday, which returns false.
            return dayInWeek(DateTime.Parse(date));
        }

        private static int dayInWeek(DateTime date)
        {
            int day = (int)date.DayOfWeek;
            // DayOfWeek numbers Sunday as 0, so only Sunday needs remapping to 7; Monday through
            // Saturday already match 1 to 6.
            return day == 0 ? 7 : day;
        }

        /// <summary>
        /// 今天的星期名称，如"星期一"
        /// </summary>
        public static string getWeek()
        {
            string[] weeks = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
            return weeks[(int)DateTime.Now.DayOfWeek];
        }

        /// <summary>
        /// 日期是否为今天，不是日期时返回false
        /// </summary>
        /// <param name="date">日期字符串</param>
        public static bool IsToday(string date)
        {
            DateTime d;
            if (!DateTime.TryParse(date, out d))
                return false;
            return d.Date == DateTime.Today;
        }
        #endregion

        #region Excel
        /// <summary>
        /// 把HTML表格作为Excel文件输出到客户端并结束响应
        /// </summary>
        /// <param name="fileName">文件名（不含扩展名，已URL编码）</param>
        /// <param name="title">标题</param>
        /// <param name="content">HTML内容</param>
        public static void WriteExcel(string fileName, string title, string content)
        {
            HttpResponse response = HttpContext.Current.Response;
            // Clear drops whatever the page has buffered so far, keeping earlier markup out of the
            // downloaded file.
            response.Clear();
            response.Buffer = true;
            response.Charset = "utf-8";
            response.ContentEncoding = Encoding.UTF8;
            // The body is an HTML document sent with an Excel content type and an .xls attachment
            // name. The meta tag repeats the UTF-8 charset inside the document itself.
            response.ContentType = "application/ms-excel";
            response.AppendHeader("Content-Disposition", "attachment;filename=" + fileName + ".xls");
            response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><title>"
                + HttpUtility.HtmlEncode(title) + "</title></head><body>");
            response.Write(content);
            response.Write("</body></html>");
            // End flushes the output and stops the request by aborting the thread with a
            // ThreadAbortException, so no code after the call in the caller runs.
            response.End();
        }
        #endregion

        #region DataTable与字符串转换
        /// <summary>
        /// DataTable转换成可保存的字符串：
        /// 第一段为"列名 类型|"，其后每行为"值|"，段之间以";"分隔；值中的"%"、"|"、";"被转义
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>字符串</returns>
        public static string DataTable2String(DataTable dt)
        {
            // Example: columns Id (Int32) and Name (String) with one row 1, "a|b" give "Id
            // System.Int32|Name System.String|;1|a%7Cb|;". Every column and value ends with "|",
            // and every section, header included, ends with ";".
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn dc in dt.Columns)
            {
                sb.Append(EscapeValue(dc.ColumnName)).Append(' ').Append(dc.DataType.FullName).Append('|');
            }
            sb.Append(';');
            foreach (DataRow dr in dt.Rows)
            {
                // Reading fields of a deleted row throws DeletedRowInaccessibleException, so such
                // rows are left out.
                if (dr.RowState == DataRowState.Deleted)
                    continue;
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    sb.Append(EscapeValue(ValueToString(dr[i]))).Append('|');
                }
                sb.Append(';');
            }
            return sb.ToString();
        }

        /// <summary>
        /// 把DataTable2String生成的字符串还原成DataTable；空字符串得到空表
        /// </summary>
        /// <param name="s">字符串</param>
        /// <returns>数据表</returns>
        public static DataTable String2DataTable(string s)
        {
            DataTable dt = new DataTable();
            // Null or empty input gives a table with no columns and no rows.
            if (string.IsNullOrEmpty(s))
                return dt;
            string[] parts = s.Split(';');
            foreach (string col in parts[0].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splitting at the last space keeps column names that contain spaces, since the
                // type name is taken from after it.
                int pos = col.LastIndexOf(' ');
                // Without an assembly name, Type.GetType searches only the calling assembly and
                // mscorlib. Core types such as System.Int32 or System.DateTime resolve; any other
                // type gives null, and the column falls back to string.
                Type type = Type.GetType(col.Substring(pos + 1)) ?? typeof(string);
                dt.Columns.Add(UnescapeValue(col.Substring(0, pos)), type);
            }
            // 最后一段是结尾";"之后的空串
            for (int i = 1; i < parts.Length - 1; i++)
            {
                // Splitting "1|a%7Cb|" gives "1", "a%7Cb" and a trailing empty item. The column
                // count bounds the loop, so extra items are ignored, and columns past a short row
                // keep their default.
                string[] values = parts[i].Split('|');
                DataRow dr = dt.NewRow();
                for (int j = 0; j < dt.Columns.Count && j < values.Length; j++)
                {
                    dr[j] = StringToValue(UnescapeValue(values[j]), dt.Columns[j].DataType);
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        private static string ValueToString(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            // "R" with the invariant culture writes a double or float so it parses back to the
            // same value, with "." as separator whatever the server culture. Other values also use
            // the invariant culture, matching StringToValue.
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object StringToValue(string value, Type type)
        {
            // String columns keep "" as "". In any other column an empty value becomes DBNull,
            // matching how ValueToString writes null and DBNull as empty.
            if (type == typeof(string))
                return value;
            if (value.Length == 0)
                return DBNull.Value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static string EscapeValue(string value)
        {
            // "%" is escaped first so existing escape text survives: a value "%7C" is written as
            // "%257C" and reads back as "%7C", not "|".
            return value.Replace("%", "%25").Replace("|", "%7C").Replace(";", "%3B");
        }

        private static string UnescapeValue(string value)
        {
            // One regex pass decodes each sequence once, left to right, so "%257C" yields "%7C"
            // rather than being decoded again into "|".
            return Regex.Replace(value, "%(25|7C|3B)", delegate (Match m)
            {
                switch (m.Groups[1].Value)
                {
                    case "7C": return "|";
                    case "3B": return ";";
                    default: return "%";
                }
            });
        }
        #endregion

        #region 加密
        /// <summary>
        /// DES加密字符串
        /// </summary>
        public static string DesEncryptString(string str)
        {
            return new myDESEncryptor().DesEncrypt(str);
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        public static string DesDecryptString(string str)
        {
            return new myDESEncryptor().DesDecrypt(str);
        }
        #endregion

        #region Cookie对象
        /// <summary>
        /// 从Cookie中读取保存的对象，没有或无法读取时返回默认值
        /// </summary>
        /// <typeparam name="T">对象类型（须可序列化）</typeparam>
        /// <param name="key">Cookie名称</param>
        public static T getHttpCookieObject<T>(string key)
        {
            HttpContext context = HttpContext.Current;
            if (context == null)
                return default(T);
            // Only incoming request cookies are read, so an object stored with setHttpCookieObject
            // earlier in the same request is not seen until the next request.
            HttpCookie cookie = context.Request.Cookies.Get(key);
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
                return default(T);
            try
            {
                // The steps run in the reverse order of setHttpCookieObject: URL-decode, turn the
                // Base64 text into bytes, decompress, then deserialize.
                byte[] data = sydania.Compress.Compress.FromBase64String(HttpUtility.UrlDecode(cookie.Value));
                using (MemoryStream ms = new MemoryStream(sydania.Compress.Compress.GZipDecompress(data)))
                {
                    return (T)new BinaryFormatter().Deserialize(ms);
                }
            }
            catch
            {
                // Any failure, including a stored object that does not cast to T, yields
                // default(T) instead of an exception.
                return default(T);
            }
        }

        /// <summary>
        /// 把对象序列化、压缩后保存到Cookie中，保存一个月
        /// </summary>
        /// <typeparam name="T">对象类型（须可序列化）</typeparam>
        /// <param name="obj">对象</param>
        /// <param name="key">Cookie名称</param>
        public static void setHttpCookieObject<T>(T obj, string key)
        {
            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                data = ms.ToArray();
            }
            HttpCookie cookie = new HttpCookie(key, HttpUtility.UrlEncode(sydania.Compress.Compress.ToBase64String(sydania.Compress.Compress.GZipCompress(data))));
            cookie.Path = "/";
            // The cookie lasts one month and covers the whole site. Set replaces a cookie of the
            // same name already added to this response.
            cookie.Expires = DateTime.Now.AddMonths(1);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }
        #endregion
    }
}
