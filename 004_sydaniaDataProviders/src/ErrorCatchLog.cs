/*
 * Writes an error message and type to the error log through a stored procedure, adding the request
 * URL, client IP and host header when they can be read, and returns the procedure's scalar.
 */
using System.Data.SqlClient;
using System.Web;
using sydania.Utility;


namespace sydania.DataProviders
{
    /// <summary>
    /// 自定义错误记录
    /// </summary>
    public static class errorCatchLog
    {
        /// <summary>
        /// 自定义异常信息
        /// </summary>
        /// <param name="message">异常信息</param>
        /// <param name="errorType">异常类型</param>
        public static int Record(string message, string errorType)
        {
            // A new SqlDataport per call keeps this static method's parameters apart from every
            // other instance.
            SqlDataport dp = new SqlDataport();
            string url = "";
            string CustomerIP = "";
            string ServicelIP = "";
            // Any failure while reading request context is swallowed so the error is still logged;
            // values read before the failure are kept and the rest stay empty, for example when
            // HttpContext.Current is null outside a web request.
            try
            {
                CustomerIP = Global.IPAddress;
                ServicelIP = HttpContext.Current.Request.ServerVariables["Http_Host"].ToString();
                url = Global.Url;
            }
            catch
            {
            }
            string sp = "sp_systemErrorLogAdd";
            dp.addParamenters("@url", url);
            dp.addParamenters("@errortype", errorType);
            dp.addParamenters("@detail", message);
            dp.addParamenters("@ip", CustomerIP);
            dp.addParamenters("@serverIP", ServicelIP);
            return dp.execSPScalar(sp);
        }
    }
}
