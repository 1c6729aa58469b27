/*
 * Sends HTTP requests with HttpWebRequest and returns the response body read as UTF-8 text. Any
 * exception, such as a timeout, an error status or no network, becomes "". PostDataToShop posts
 * form data to a path on the host that GetHost builds from the appSettings key OfficalDomain,
 * while Get takes a full address. Both use the same timeout and ReadResponse.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace sydania.Utility
{
    /// <summary>
    /// HTTP请求辅助方法。官方站点的主机名取自appSettings的OfficalDomain。
    /// 请求失败（如没有网络）时返回空字符串。
    /// </summary>
    public static class MyUrl
    {
        /// <summary>
        /// Milliseconds, as HttpWebRequest.Timeout expects, so GetRequestStream and GetResponse
        /// each wait at most 10 seconds.
        /// </summary>
        private const int TimeOut = 10000;

        /// <summary>
        /// 官方站点地址，如"http://主机名"；没有配置时返回空字符串
        /// </summary>
        public static string GetHost()
        {
            string domain = Global.GetApp("OfficalDomain");
            if (domain.Length == 0)
                return "";
            // No slash is added after the host, so paths passed to PostDataToShop should begin
            // with "/".
            return "http://" + domain;
        }

        /// <summary>
        /// 以POST方式把数据提交到官方站点
        /// </summary>
        /// <param name="path">站点上的路径（含查询字符串）</param>
        /// <param name="postData">表单数据</param>
        /// <returns>返回内容，失败时为空字符串</returns>
        public static string PostDataToShop(string path, string postData)
        {
            string host = GetHost();
            if (host.Length == 0)
                return "";
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(postData ?? "");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host + path);
                request.Method = "POST";
                request.Timeout = TimeOut;
                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the UTF-8 byte count, not the character count: two Chinese
                // characters are 6 bytes.
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                return ReadResponse(request);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 以GET方式读取地址的内容
        /// </summary>
        /// <param name="url">地址</param>
        /// <returns>返回内容，失败时为空字符串</returns>
        public static string Get(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                request.Timeout = TimeOut;
                return ReadResponse(request);
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static string ReadResponse(HttpWebRequest request)
        {
            // The body is decoded as UTF-8 whatever charset the response declares.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
