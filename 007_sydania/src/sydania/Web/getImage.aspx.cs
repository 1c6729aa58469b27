/*
 * Image endpoint: it reads the photo id, size and drawing flags from the request, picks a fallback
 * picture path from photoClass, and hands everything to drawPhoto.getPhoto. Every parameter is
 * optional; a missing or malformed value leaves the number at 0 or the flag false. getPage is a
 * helper that posts an empty form body to a URL and returns the response text.
 */
using System;
using System.Web;
using System.Net;
using System.Text;
using System.IO;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using Brettle.Web.NeatUpload;

namespace sydania.Web
{
    public class getImage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            long photoID = 0;
            int width = 0;
            int height = 0;
            bool border = false;
            bool water = false;
            bool photoWater = false;
            int photoClass = 0;
            bool lowerOut = false; //(是否需要将小于th或者tw的图片放大)
            // Request[...] looks in the query string, form, cookies and server variables.
            // long.Parse and int.Parse throw on null or non-numeric text, and the empty catch
            // keeps the default.
            try
            {
                photoID = long.Parse(Request["photoID"]);
            }
            catch { };
            try
            {
                photoClass = int.Parse(Request["photoClass"]);
            }
            catch { };

            try
            {
                width = int.Parse(Request["width"]);
            }
            catch { };

            try
            {
                height = int.Parse(Request["height"]);
            }
            catch { };

            try
            {
                // Only the value 1 sets the flag; 0, other numbers or unparsable text leave it
                // false.
                if (int.Parse(Request["border"]) == 1)
                    border = true;
            }
            catch
            {
                border = false;
            }
            try
            {
                if (int.Parse(Request["water"]) == 1)
                    water = true;
            }
            catch
            {
                water = false;
            }
            try
            {
                if (int.Parse(Request["photoWater"]) == 1)
                    photoWater = true;
            }
            catch
            {
                photoWater = false;
            }
            try
            {
                // Compared as text, so only exactly "1" counts; a missing value throws on ToString
                // and leaves the flag false.
                if (Request["lowerOut"].ToString() == "1")
                    lowerOut = true;
            }
            catch
            {
                lowerOut = false;
            }
            sydania.BLL.drawPhoto df = new sydania.BLL.drawPhoto();
            string photoStrURL = "/upload/system/none.jpg";
            // photoClass values 1 to 4 select one of four placeholder files under /upload/system;
            // any other value, including the default 0, uses none.jpg.
            if (photoClass == 1)
                photoStrURL = "/upload/system/userPhoto.jpg";
            else if (photoClass == 2)
                photoStrURL = "/upload/system/menuNone.jpg";
            else if (photoClass == 3)
                photoStrURL = "/upload/system/RestNone.jpg";
            else if (photoClass == 4)
                photoStrURL = "/upload/system/BuildingPic.jpg";
            df.getPhoto(photoID, width, height, border, water, photoWater, lowerOut, photoStrURL);
        }
        /// <summary>
        /// HTTP POST请求URL
        /// </summary>
        private string getPage(string url)
        {
            HttpWebResponse HttpWResp = null;
            string strBuff = "";
            try
            {
                // Sends a POST with an empty body, then reads the reply as gb2312 text in
                // 256-character chunks until Read returns 0.
                HttpWebRequest HttpWReq = (HttpWebRequest)WebRequest.Create(url);
                HttpWReq.Method = "POST";
                HttpWReq.KeepAlive = true;
                HttpWReq.ContentType = "application/x-www-form-urlencoded";
                StringBuilder sb = new StringBuilder();

                HttpWReq.ContentLength = 0;
                HttpWResp = (HttpWebResponse)HttpWReq.GetResponse();
                Stream respStream = HttpWResp.GetResponseStream();
                Encoding encoding = Encoding.GetEncoding("gb2312");
                StreamReader aspx = new StreamReader(respStream, encoding);
                char[] cbuffer = new char[256];
                int byteRead = aspx.Read(cbuffer, 0, 256);
                while (byteRead > 0)
                {
                    string strResp = new string(cbuffer, 0, byteRead);
                    strBuff = strBuff + strResp;
                    byteRead = aspx.Read(cbuffer, 0, 256);
                }
            }
            catch (Exception ex)
            {
                // On any failure the exception text is returned in place of the response body.
                strBuff = ex.ToString();
            }
            finally
            {
                // The response is closed in finally whether or not reading succeeded.
                if (HttpWResp != null)
                {
                    HttpWResp.Close();
                }
            }
            return strBuff;
        }

    }
}
