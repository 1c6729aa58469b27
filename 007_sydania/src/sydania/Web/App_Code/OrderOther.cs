/*
 * Saves and restores the visitor's order details (contact, address IDs, delivery time, fees, order
 * mode) as a compressed cookie. SaveInfo copies an OrderOtherInfo into a one-row DataTable,
 * serializes it with Global.DataTable2String, compresses it and Base64-encodes it. GetInfo decodes
 * the same chain and maps the row back by column name. Both name the cookie through GetCacheName,
 * which ties it to a per-visitor key, so a value saved in one request is found by a later GetInfo
 * for the same visitor.
 */
using System;
using System.Web;
using sydania.Model;
using sydania.Utility;
using System.Data;
using sydania.Compress;

namespace sydania.Web.App_Code
{
    public class OrderOther
    {
        /// <summary>
        /// Serves three roles: the name of the cookie holding the visitor key, the prefix of the
        /// payload cookie name, and the key the payload is written under.
        /// </summary>
        private string cookieName = "sydaniaOrderUserInfo";

        public OrderOtherInfo GetInfo()
        {
            string temp_sub = "";
            Cookie cookie = new Cookie(GetCacheName(), int.MaxValue);
            temp_sub = cookie.GetCookieData(cookieName);

            string temp = "";
            temp = Compress.Compress.DecompressString(Compress.Compress.FromBase64String(temp_sub));

            DataTable dt = Global.String2DataTable(temp);
            OrderOtherInfo info = new OrderOtherInfo();
            // A null table or one with no rows returns a freshly constructed OrderOtherInfo with
            // its default field values.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];

                    info.UserID = Convert.ToInt32(dr["UserID"]);
                    info.Name = Convert.ToString(dr["Name"]);
                    info.Phone = Convert.ToString(dr["Phone"]);
                    // Mobile is read inside its own try, so a payload without that column leaves
                    // Mobile unset and the rest of the mapping continues.
                    try
                    {
                        info.Mobile = Convert.ToString(dr["mobile"]);
                    }
                    catch
                    {
                    }
                    // These ID columns are converted without a guard: a missing column, or a
                    // non-numeric or DBNull value, throws out of GetInfo.
                    info.AddressID = Convert.ToInt32(dr["AddressID"]);
                    info.ProvinceID = Convert.ToInt32(dr["ProvinceId"]);
                    info.CityID = Convert.ToInt32(dr["CityId"]);
                    info.RegionID = Convert.ToInt32(dr["RegionId"]);
                    info.ZoneID = Convert.ToInt32(dr["ZoneId"]); 
                    info.AreaID = Convert.ToInt32(dr["AreaId"]);
                    info.NewAreaName = Convert.ToString(dr["NewAreaName"]);
                    info.Address = Convert.ToString(dr["Address"]);
                    info.DeliverTime = Convert.ToString(dr["DeliverTime"]);
                    info.Note = Convert.ToString(dr["Note"]);
                    int orderMode = 0;
                    // TryParse keeps a blank or non-numeric OrderMode from throwing; orderMode is
                    // then 0.
                    bool b = int.TryParse(dr["OrderMode"].ToString(),out orderMode);
                    info.OrderMode = orderMode;
                    // The five fee and name fields are treated as a group: if any of them fails to
                    // read, all five are reset to 0 or empty, including ones already assigned
                    // above.
                    try
                    {
                        info.DeliveryMoney = Convert.ToSingle(dr["deliveryMoney"]);
                        info.AreaDeliveryMoney = Convert.ToInt32(dr["AreadeliveryMoney"]);
                        info.ResponseTime = Convert.ToInt32(dr["responseTime"]);
                        info.AreaName = dr["AreaName"].ToString();
                        info.RegionName = dr["RegionName"].ToString();
                    }
                    catch
                    {
                        info.DeliveryMoney = 0;
                        info.AreaDeliveryMoney = 0;
                        info.ResponseTime = 0;
                        info.AreaName = "";
                        info.RegionName = "";
                    }
                }
            }

            return info;
        }
        /// <summary>
        /// Always returns 1; GetInfo reads these columns back by name, so renaming one here needs
        /// the same change there.
        /// </summary>
        public int SaveInfo(OrderOtherInfo info)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("UserID", typeof(int)));
            dt.Columns.Add(new DataColumn("Name", typeof(string)));
            dt.Columns.Add(new DataColumn("Phone", typeof(string)));
            dt.Columns.Add(new DataColumn("Mobile", typeof(string)));
            dt.Columns.Add(new DataColumn("AddressID", typeof(int)));
            dt.Columns.Add(new DataColumn("ProvinceId", typeof(string)));
            dt.Columns.Add(new DataColumn("CityId", typeof(string)));
            dt.Columns.Add(new DataColumn("RegionId", typeof(string)));
            dt.Columns.Add(new DataColumn("ZoneId", typeof(string)));
            dt.Columns.Add(new DataColumn("AreaId", typeof(string)));
            dt.Columns.Add(new DataColumn("NewAreaName", typeof(string)));
            dt.Columns.Add(new DataColumn("Address", typeof(string)));
            dt.Columns.Add(new DataColumn("DeliverTime", typeof(string)));
            dt.Columns.Add(new DataColumn("Note", typeof(string)));
            dt.Columns.Add(new DataColumn("DeliveryMoney", typeof(float)));
            dt.Columns.Add(new DataColumn("AreadeliveryMoney", typeof(int)));
            dt.Columns.Add(new DataColumn("responseTime", typeof(int)));
            dt.Columns.Add(new DataColumn("AreaName", typeof(string)));
            dt.Columns.Add(new DataColumn("RegionName", typeof(string)));
            dt.Columns.Add(new DataColumn("OrderMode", typeof(int)));

            DataRow dr = dt.NewRow();
            dr["UserID"] = info.UserID;
            dr["Name"] = info.Name;
            dr["Phone"] = info.Phone;
            dr["Mobile"] = info.Mobile;
            dr["AddressID"] = info.AddressID;
            dr["ProvinceId"] = info.ProvinceID;
            dr["CityId"] = info.CityID;
            dr["RegionId"] = info.RegionID;
            dr["RegionName"] = info.RegionName;
            dr["ZoneId"] = info.ZoneID;
            dr["AreaId"] = info.AreaID;
            dr["NewAreaName"] = info.NewAreaName;
            dr["Address"] = info.Address;
            dr["DeliverTime"] = info.DeliverTime;
            dr["Note"] = info.Note;
            dr["DeliveryMoney"] = info.DeliveryMoney;
            dr["AreadeliveryMoney"] = info.AreaDeliveryMoney;
            dr["responseTime"] = info.ResponseTime;
            dr["AreaName"] = info.AreaName;
            dr["OrderMode"] = info.OrderMode;
            dt.Rows.Add(dr);

            string tempStr = "";
            tempStr = Global.DataTable2String(dt);
            string temp_sub = "";
            // This is the chain GetInfo undoes: table to string, then compress, then Base64 so the
            // compressed bytes can be kept as cookie text.
            temp_sub = Compress.Compress.ToBase64String(Compress.Compress.CompressString(tempStr));
            // Each save replaces the whole payload, so a caller changing one field must start from
            // GetInfo to keep the others.
            Cookie cookie = new Cookie(GetCacheName(),int.MaxValue);
            cookie.SetCookie(cookieName, temp_sub);
            
            return 1;
        }

        /// <summary>
        /// Resolves the payload cookie name as cookieName + "_" + visitor key. It tries the saved
        /// key first, then the logged-in user ID, then a random string when the ID is 0, and writes
        /// the key back for later requests. For user ID 1024 the name is sydaniaOrderUserInfo_1024.
        /// </summary>
        private string GetCacheName()
        {
            BLL.sydaniaUser sydaniaUser = new BLL.sydaniaUser();
            sydania.Utility.Cookie cache = new sydania.Utility.Cookie(cookieName, 240);
            string sessionID = "";
            sessionID = cache.GetCookieData(cookieName);
            if (sessionID.Trim() == "" || sessionID == null)
                sessionID = sydaniaUser.getUserID().ToString();

            //如果已登陆userID
            if (sessionID == "0" || sessionID == null)
                sessionID = GenerateString();

            cache.SetCookie(cookieName, sessionID);
            return cookieName+"_" + sessionID;
        }

        private string GenerateString()
        {
            string str = string.Empty;
            Random r = new Random();
            for (int i = 0; i < 8; i++)
            {
                int temp = r.Next();
                char chrHide = default(char);
                // Even draws give a digit from 0, 2, 4, 6, 8 and odd draws a letter from B, D, …,
                // Z, eight times over.
                if ((temp % 2 == 0))
                    chrHide = (char)((48 + ((temp % 10))));
                else
                    chrHide = (char)((65 + ((temp % 26))));
                str = str + chrHide.ToString();
            }
            return str;
        }
    }
}
