/*
 * Keeps the visitor's chosen delivery date either in a cookie (tempInfo.SourceID 0, set by the
 * constructor) or as a record through BLL.TempInfo (SourceID 1). SaveDeliverDate puts the date in
 * a one-row DataTable, then serializes, compresses and Base64-encodes it. GetDeliverDate undoes
 * that chain, and ClearDeliverDate blanks or retires the value. With any other SourceID nothing is
 * stored or read.
 */
using System;
using System.Data;
using sydania.Utility;
using sydania.Compress;

namespace sydania.Web.App_Code
{
    public class OrderCookie
    {
        private string _cookieName = "OrderSubmit_Other"; 
        /// <summary>
        /// Public so callers can set SourceID and the record fields BLL.TempInfo uses before
        /// calling the other methods.
        /// </summary>
        public Model.TempInfo tempInfo = new Model.TempInfo();
        BLL.TempInfo tmp = new BLL.TempInfo();

        public OrderCookie()
        {
            tempInfo.SourceID = 0;
        }
        public int SaveDeliverDate(string deliverDate)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("deliverDate", typeof(string)));
           
            DataRow dr = dt.NewRow();
            // A non-empty date is re-stored in DateTime's default string form, and one that fails
            // to parse returns -1 and writes nothing. An empty string stores an empty value, which
            // is how ClearDeliverDate blanks the cookie.
            if (deliverDate.Length > 0)
            {
                try
                {
                    dr["deliverDate"] = DateTime.Parse(deliverDate.ToString()).ToString();
                }
                catch
                {
                    return -1;
                }
            }
            else
            {
                dr["deliverDate"] = "";
            }
            dt.Rows.Add(dr);

            string tempStr = "";
            tempStr = Global.DataTable2String(dt);
            string temp_sub = "";
            temp_sub = Compress.Compress.ToBase64String(Compress.Compress.CompressString(tempStr));
            if (tempInfo.SourceID == 0)
            {
                Cookie cookie = new Cookie(GetCacheName(), 40);
                cookie.SetCookie(_cookieName, temp_sub);
            }
            else if (tempInfo.SourceID == 1)
            {
                tempInfo.Content = temp_sub;
                tmp.Add(tempInfo);
            }

            return 1;
        }
        public string GetDeliverDate()
        {
            DataTable dt = new DataTable();
            string temp_sub = "";
            if (tempInfo.SourceID == 0)
            {
                Cookie cookie = new Cookie(GetCacheName(), 40);
                temp_sub = cookie.GetCookieData(_cookieName);
            }
            else if (tempInfo.SourceID == 1)
            {
                Model.TempInfo mtp = new Model.TempInfo();
                mtp = tmp.GetInfo(tempInfo);
                if (mtp != null)
                    temp_sub = mtp.Content;
            }

            
            // An empty payload, an empty stored date or a table without rows all yield an empty
            // string; otherwise the date comes back as yyyy-MM-dd.
            if (temp_sub.Length > 0)
            {
                string temp = "";
                temp = Compress.Compress.DecompressString(Compress.Compress.FromBase64String(temp_sub));

                dt = Global.String2DataTable(temp);
                try
                {
                    DateTime d = Convert.ToDateTime(dt.Rows[0]["deliverDate"]);
                    return d.ToString("yyyy-MM-dd");
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 清空对应的cookie
        /// </summary>
        public void ClearDeliverDate()
        {
            if (tempInfo.SourceID == 0)
            {
                SaveDeliverDate("");
            }
            else if (tempInfo.SourceID == 1)
            {
                // Database mode marks the record with State 1 through updateState rather than
                // rewriting its content.
                tempInfo.State = 1;
                tmp.updateState(tempInfo);
            }
            
        }
        #region 函数

        /// <summary>
        /// Names the payload cookie _cookieName + "_" + visitor key. The key is the one saved in
        /// the _cookieName cookie, else the logged-in user ID, else a random string when that ID is
        /// 0. Writing the key back on each call lets later requests find the same payload.
        /// </summary>
        private string GetCacheName()
        {
            BLL.sydaniaUser sydaniaUser = new BLL.sydaniaUser();
            sydania.Utility.Cookie cache = new sydania.Utility.Cookie(_cookieName, 240);
            string sessionID = "";
            sessionID = cache.GetCookieData(_cookieName);
            if (sessionID.Trim() == "" || sessionID == null)
                sessionID = sydaniaUser.getUserID().ToString();

            //如果已登陆userID
            if (sessionID == "0" || sessionID == null)
                sessionID = GenerateString();

            cache.SetCookie(_cookieName, sessionID);
            return _cookieName + "_" + sessionID;
        }

        private string GenerateString()
        {
            string str = string.Empty;
            Random r = new Random();
            for (int i = 0; i < 8; i++)
            {
                int temp = r.Next();
                char chrHide = default(char);
                // Even draws give one of the digits 0, 2, 4, 6 or 8, and odd draws give a letter
                // at an odd offset from 'A' (B, D, …, Z), so each of the 8 characters is one of 18
                // symbols.
                if ((temp % 2 == 0))
                    chrHide = (char)((48 + ((temp % 10))));
                else
                    chrHide = (char)((65 + ((temp % 26))));
                str = str + chrHide.ToString();
            }
            return str;
        }
        #endregion
    }
}
