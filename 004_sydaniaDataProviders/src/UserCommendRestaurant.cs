/*
 * Moves user restaurant recommendations between model objects and stored procedures, sending every
 * call through one SqlDataport held per instance. Each method adds named parameters to that shared
 * object and then runs one procedure. GetList reads a paged list plus summary counters, getinfo
 * reads a single row, and AddRestaurant and Auditing return a scalar. Because all methods use the
 * same object, its parameter state carries from one call to the next unless ClearSqlPareamters is
 * called first.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;

namespace sydania.DataProviders
{
    /// <summary>
    /// Implements the IUserCommendRestaurant interface from the IDAL layer, so callers can work
    /// against that interface rather than this class.
    /// </summary>
    public class UserCommendRestaurant : sydania.IDAL.IUserCommendRestaurant
    {
        /// <summary>
        /// Shared by every method of this instance, which add their parameters to it and run their
        /// procedures through it.
        /// </summary>
        SqlDataport dp = new SqlDataport();
        #region IUserCommendRestaurant 成员
        /// <summary>
        /// 获取订座推荐餐厅列表
        /// </summary>
        /// <returns></returns>
        public UserCommendRestaurantlist GetList(UserCommendRestaurantPrams objprams)
        {
            UserCommendRestaurantlist List = new UserCommendRestaurantlist();
            // All nine filter and paging values are passed exactly as given, and the procedure
            // decides how each one is applied.
            dp.addParamenters("@PageIndex", objprams.PageIndex);
            dp.addParamenters("@PageSize", objprams.PageSize);
            dp.addParamenters("@RestName", objprams.RestName);
            dp.addParamenters("@Userid", objprams.UserId);
            dp.addParamenters("@email", objprams.Email);
            dp.addParamenters("@State", objprams.State);
            dp.addParamenters("@time", objprams.Time);
            dp.addParamenters("@startDate", objprams.StartDate);
            dp.addParamenters("@endDate", objprams.EndDate);
            DataSet ds = dp.execSPGetDataSet("dp_User_Commend_Restaurant_getList");
            // When the procedure yields no DataSet, the caller gets an empty list whose PageInfo
            // and counters keep their defaults.
            if (ds == null)
            {
                return List;
            }
            else
            {
                DataTable dt = ds.Tables[0];
                // Each row of the first table becomes one item. int.Parse on id, State,
                // SysCommendRestId and UserId throws if a column holds a database null, because
                // that value's ToString is an empty string.
                foreach (DataRow dr in dt.Rows)
                {
                    UserCommendRestaurantinfo objinfo = new UserCommendRestaurantinfo();
                    objinfo.Address = dr["Address"].ToString();
                    objinfo.AuditingTime = dr["Auditingtime"].ToString();
                    objinfo.ContactPerson = dr["ContactPerson"].ToString();
                    objinfo.ContactTel = dr["ContactTel"].ToString();
                    objinfo.DeliveryInfo = dr["Deliveryinfo"].ToString();
                    objinfo.FeedBack = dr["feedback"].ToString();
                    objinfo.Id = int.Parse(dr["id"].ToString());
                    objinfo.MultipleShopInfo = dr["MultipleShopInfo"].ToString();
                    objinfo.PostTime = dr["PostTime"].ToString();
                    objinfo.RestName = dr["RestName"].ToString();
                    objinfo.State = int.Parse(dr["State"].ToString());
                    objinfo.AuditingName = dr["Auditingname"].ToString();
                    objinfo.SysCommendRestId = int.Parse(dr["SysCommendRestId"].ToString());
                    objinfo.UserMail = dr["UserMail"].ToString();
                    objinfo.RealName = dr["realname"].ToString();
                    objinfo.UserId = int.Parse(dr["UserId"].ToString());
                    objinfo.Remark = dr["remark"].ToString();
                    List.Items.Add(objinfo);
                }
                #region
                // The second table must hold at least one row, because Rows[0] throws on an empty
                // table. Its first row carries the paging totals and the audited, auditing and
                // jifen counters. For example, a row with PageIndex "2" and PageSize "20" sets
                // PageInfo to page 2 with a size of 20.
                DataTable dt2 = ds.Tables[1];
                DataRow dr2 = dt2.Rows[0];
                List.PageInfo.PageIndex = int.Parse(dr2["PageIndex"].ToString());
                List.PageInfo.PageSize = int.Parse(dr2["PageSize"].ToString());
                List.PageInfo.TotalPage = int.Parse(dr2["TotalPage"].ToString());
                List.PageInfo.TotalCount = int.Parse(dr2["totalcount"].ToString());
                List.Audited = int.Parse(dr2["audited"].ToString());
                List.Auditing = int.Parse(dr2["auditing"].ToString());
                List.Jifen = int.Parse(dr2["jifen"].ToString());
                #endregion
                return List;
            }
        }

        /// <summary>
        /// 添加推荐餐厅
        /// </summary>
        /// <param name="objinfo"></param>
        /// <returns></returns>
        public int AddRestaurant(UserCommendRestaurantinfo objinfo)
        {
            // Clears any parameters left on the shared dp so that only the nine values below reach
            // the append procedure.
            dp.ClearSqlPareamters();
            dp.addParamenters("@Address", objinfo.Address);
            dp.addParamenters("@ContactPerson", objinfo.ContactPerson);
            dp.addParamenters("@ContactTel", objinfo.ContactTel);
            dp.addParamenters("@DeliveryInfo", objinfo.DeliveryInfo);
            dp.addParamenters("@MultipleShopInfo", objinfo.MultipleShopInfo);
            dp.addParamenters("@RestName", objinfo.RestName);
            dp.addParamenters("@SysCommendRestId", objinfo.SysCommendRestId);
            dp.addParamenters("@UserId", objinfo.UserId);
            dp.addParamenters("@Remark", objinfo.Remark);
            // The procedure's scalar result is returned unchanged, and its meaning is set by the
            // procedure.
            return dp.execSPScalar("dp_User_Commend_Restaurant_append");
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="objinfo"></param>
        /// <returns></returns>
        public int Auditing(UserCommendRestaurantinfo objinfo)
        {
            // Along with the new State and FeedBack for record Id, the user id, the jifen value
            // and the auditing admin id are sent in the same call.
            dp.ClearSqlPareamters();
            dp.addParamenters("@State", objinfo.State);
            dp.addParamenters("@FeedBack", objinfo.FeedBack);
            dp.addParamenters("@Id", objinfo.Id);
            dp.addParamenters("@userid", objinfo.UserId);
            dp.addParamenters("@jifen", objinfo.Jifen);
            dp.addParamenters("@AuditingAdminId", objinfo.AuditingAdminId);
            return dp.execSPScalar("dp_User_Commend_Restaurant_auditing");
        }

        /// <summary>
        /// 获取信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public UserCommendRestaurantinfo getinfo(int id)
        {
            // Looks up one record by id and fills the contact, address and poster fields. This
            // includes UserNickName, which GetList does not set, while Id, State and the auditing
            // fields keep their defaults.
            dp.addParamenters("@Id", id);
            UserCommendRestaurantinfo objinfo = new UserCommendRestaurantinfo();
            DataRow dr = dp.execSPGetDataRow("dp_User_Commend_Restaurant_getinfo");
            objinfo.RestName = dr["restname"].ToString();
            objinfo.ContactTel = dr["contacttel"].ToString();
            objinfo.ContactPerson =dr["contactperson"].ToString();
            objinfo.DeliveryInfo =dr["deliveryinfo"].ToString();
            objinfo.MultipleShopInfo =dr["multipleshopinfo"].ToString();
            objinfo.Address = dr["address"].ToString();
            objinfo.PostTime=dr["posttime"].ToString();
            objinfo.UserMail =dr["usermail"].ToString();
            objinfo.UserNickName =dr["usernickname"].ToString();
            // As in GetList, a database null in the userid column makes int.Parse throw.
            objinfo.UserId =int.Parse(dr["userid"].ToString());
            objinfo.Remark = dr["remark"].ToString();
            return objinfo;
        }

        #endregion
    }
}
