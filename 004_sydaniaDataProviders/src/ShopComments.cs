/*
 * Stores and reads restaurant reviews: adding, deleting, approving and replying to a review,
 * loading the homepage top list, paging reviews for the storefront or admin side, loading one
 * review, and counting a restaurant's reviews. Each method puts named parameters on the shared
 * SqlDataport and runs a stored procedure. The paged list and the single-review read both use
 * sp_shopComments_get, told apart by @ID being "0" or a real id. The readers map columns by name,
 * so the column names returned by the procedures must match the names used here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[ tbl_shopComments ]的数据访问类
    /// </summary>
    public class ShopComments : IShopComments
    {
        private SqlDataport dp = new SqlDataport();
        /// <summary>
        /// Holds the procedure name of the last call; Add uses its own local name instead.
        /// </summary>
        string sp;
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="shopComments">实体对象</param>
        /// <returns>返回记录编号;0失败</returns>
        public int Add(ShopCommentsInfo shopComments)
        {
            string spName = "sp_shopComments_Add";
            // Add is the only method in this class that calls ClearSqlPareamters before adding its
            // parameters.
            dp.ClearSqlPareamters();
            // The record id is sent along with all the review fields, including the poster's IP
            // and post time.
            dp.addParamenters("@ID", shopComments.ShopCommentsID);
            dp.addParamenters("@Title", shopComments.Title);
            dp.addParamenters("@shopID", shopComments.ShopId);
            dp.addParamenters("@KPoint", shopComments.KPoint);
            dp.addParamenters("@HPoint", shopComments.HPoint);
            dp.addParamenters("@SPoint", shopComments.SPoint);
            dp.addParamenters("@personAvg", shopComments.PersonAvg);
            dp.addParamenters("@FPoint", shopComments.FPoint);
            dp.addParamenters("@FMenu", shopComments.FMenu);
            dp.addParamenters("@classLabel", shopComments.ClassLabel);
            dp.addParamenters("@carStation", shopComments.CarStation);
            dp.addParamenters("@content", shopComments.Content);
            dp.addParamenters("@userID", shopComments.UserId);
            dp.addParamenters("@postTime", shopComments.PostTime);
            dp.addParamenters("@IP", shopComments.IP);
            int result = dp.execSPScalar(spName);
            return result;
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="shopComments">实体对象</param>
        /// <returns>1 成功</returns>
        public int Delete(ShopCommentsInfo shopComments)
        {
            sp = "sp_shopComments_delete";
            dp.addParamenters("@ID", shopComments.ShopCommentsID);
            int result = dp.execSPScalar(sp);
            return result;
        }
        /// <summary>
        /// 取得首页评论数据
        /// </summary>
        /// <returns></returns>
        public IList<ShopCommentsTopInfo> GetTopList()
        {
            IList<ShopCommentsTopInfo> result = new List<ShopCommentsTopInfo>();
            // No parameters are added. A null table gives an empty list, never null.
            DataTable dt = dp.execSPGetDataTable("sp_shopComments_getTopList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ShopCommentsTopInfo shopComments = new ShopCommentsTopInfo();
                    // Id, UserId, RestId and Sex go through ToString and int.Parse, so each must
                    // hold an integer in every row.
                    shopComments.Id = int.Parse(dr["Id"].ToString());
                    shopComments.Title = dr["Title"].ToString();
                    shopComments.UserId = int.Parse(dr["UserId"].ToString());
                    shopComments.RestId = int.Parse(dr["RestId"].ToString());
                    shopComments.RestName = dr["RestName"].ToString();
                    shopComments.NickName = dr["NickName"].ToString();
                    shopComments.Sex = int.Parse(dr["Sex"].ToString());
                    shopComments.Content = dr["Content"].ToString();
                    shopComments.Reply = dr["reply"].ToString();
                    // PostTime is parsed from its string form with DateTime.Parse, so an empty
                    // value throws a FormatException; ReplyTime, by contrast, is kept as a string.
                    shopComments.PostTime = DateTime.Parse(dr["PostTime"].ToString());
                    // Convert.ToInt32 throws an InvalidCastException on DBNull, so replySource and
                    // replyUserID need a value in every row.
                    shopComments.ReplySource = Convert.ToInt32(dr["replySource"]);
                    shopComments.ReplySourceName = dr["replySourceName"].ToString();
                    shopComments.ReplyUserId = Convert.ToInt32(dr["replyUserID"]);
                    shopComments.ReplyUserName = dr["ReplyUserName"].ToString();
                    shopComments.ReplyTime = dr["replyTime"].ToString();
                    result.Add(shopComments);
                }
            }
            return result;
        }
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="shopComments"></param>
        /// <returns>成功1;失败0</returns>
        public int Auditing(ShopCommentsInfo shopComments)
        {
            sp = "sp_shopComments_auditing";
            dp.addParamenters("@ID", shopComments.ShopCommentsID);
            // Auditing carries the review status to set, and the procedure's scalar is returned
            // unchanged.
            dp.addParamenters("@auditing", shopComments.Auditing);
            int result = dp.execSPScalar(sp);
            return result;
        }
        /// <summary>
        /// 取得分页数据集
        /// </summary>
        /// <param name="shopComments">实体对象</param>
        /// <returns></returns>
        public DataTableData GetTable(ShopCommentsInfo shopComments, int pageSize, int page)
        {
            // Defaults isAdmin to 0, the storefront view.
            return GetTable(shopComments, pageSize, page, 0);
        }
        /// <summary>
        /// 取得分页数据集
        /// </summary>
        /// <param name="shopComments"></param>
        /// <param name="pageSize"></param>
        /// <param name="page"></param>
        /// <param name="isAdmin">0;前台;1管理后台</param>
        /// <returns></returns>
        public DataTableData GetTable(ShopCommentsInfo shopComments, int pageSize, int page, int isAdmin)
        {
            sp = "sp_shopComments_get";
            // @ID "0" asks sp_shopComments_get for a list rather than one review; GetInfo sends a
            // real id to the same procedure.
            dp.addParamenters("@ID", "0");
            dp.addParamenters("@shopID", shopComments.ShopId);
            dp.addParamenters("@userID", shopComments.UserId);
            dp.addParamenters("@startTime", shopComments.StartTime);
            dp.addParamenters("@endTime", shopComments.EndTime);
            dp.addParamenters("@auditing", shopComments.Auditing);
            dp.addParamenters("@isAdmin", isAdmin);
            dp.addParamenters("@pageIndex", page);
            dp.addParamenters("@pageSize", pageSize);
            // pageIndex and pageSize are passed to the procedure itself, while
            // execSPGetPageDataTable receives -1 for the page size along with page.
            DataTableData result = dp.execSPGetPageDataTable(sp, -1, page);
            return result;
        }
        /// <summary>
        /// 取得单件
        /// </summary>
        /// <param name="shopComments"></param>
        /// <returns></returns>
        public ShopCommentsInfo GetInfo(ShopCommentsInfo shopComments)
        {
            sp = "sp_shopComments_get";
            // The shop and user ids are sent alongside the review id.
            dp.addParamenters("@ID", shopComments.ShopCommentsID);
            dp.addParamenters("@shopID", shopComments.ShopId);
            dp.addParamenters("@userID", shopComments.UserId);
            DataRow dr = dp.execSPGetDataRow(sp);
            // With no row, the caller gets a ShopCommentsInfo with default values rather than
            // null.
            ShopCommentsInfo result = new ShopCommentsInfo();
            if (dr != null)
            {
                result.Title = dr["title"].ToString();
                // The int.Parse calls here require Auditing, the point columns, Id, ShopID and
                // UserID to hold integers.
                result.Auditing = int.Parse(dr["Auditing"].ToString());
                result.CarStation = dr["CarStation"].ToString();
                result.ClassLabel = dr["ClassLabel"].ToString();
                result.Content = dr["Content"].ToString();
                result.FMenu = dr["FMenu"].ToString();
                result.FPoint = int.Parse(dr["FPoint"].ToString());
                result.HPoint = int.Parse(dr["HPoint"].ToString());
                result.ShopCommentsID = int.Parse(dr["Id"].ToString());
                result.IP = dr["IP"].ToString();
                result.KPoint = int.Parse(dr["KPoint"].ToString());
                // PersonAvg is parsed with float.Parse under the current culture. PostTime stays a
                // string here, unlike GetTopList, which parses it to a DateTime.
                result.PersonAvg = float.Parse(dr["PersonAvg"].ToString());
                result.PostTime = dr["PostTime"].ToString();
                result.ShopId = int.Parse(dr["ShopID"].ToString());
                result.SPoint = int.Parse(dr["SPoint"].ToString());
                result.UserId = int.Parse(dr["UserID"].ToString());
                result.Email = dr["email"].ToString();
                result.NickName = dr["nickName"].ToString();
                result.ReplySource = Convert.ToInt32(dr["replySource"]);
                result.ReplySourceName = dr["replySourceName"].ToString();
                result.ReplyUserId = Convert.ToInt32(dr["replyUserID"]);
                result.ReplyUserName = dr["ReplyUserName"].ToString();
            }
            return result;

        }
        /// <summary>
        /// 由餐厅编号返回评论数
        /// </summary>
        /// <param name="restID">餐厅编号</param>
        /// <returns>评论数</returns>
        public int GetCommentsAmount(int restID)
        {
            // The count is not computed from reviews here. It is the commentsAmount column of the
            // restaurant row returned by sp_getRestaurant, or 0 when no row comes back.
            sp = "sp_getRestaurant";
            dp.addParamenters("@id", restID.ToString());
            DataRow dr = dp.execSPGetDataRow(sp);
            if (dr != null)
                return Convert.ToInt32(dr["commentsAmount"]);
            else
                return 0;
        }
        /// <summary>
        /// 餐厅在时间范围内的点评数
        /// </summary>
        /// <param name="restID"></param>
        /// <param name="Time">日期（-1周 -1月）</param>
        /// <returns></returns>
        public int GetShopComments(int restID, String Time)
        {
            // The range text in Time is not checked here and goes to sp_GetShopComments as it is;
            // the procedure's scalar count is returned.
            dp.addParamenters("@restID", restID);
            dp.addParamenters("@Time", Time);
            return dp.execSPScalar("sp_GetShopComments");
        }
        /// <summary>
        /// 点评回复
        /// </summary>
        /// <param name="shopCommentsInfo"></param>
        /// <returns></returns>
        public int ReplyAdd(ShopCommentsInfo shopCommentsInfo)
        {
            sp = "sp_shopComments_ReplyAdd";
            // The review id is sent as a string, followed by the reply text, reply source and
            // replying user id, and the scalar is returned unchanged.
            dp.addParamenters("@id", shopCommentsInfo.ShopCommentsID.ToString());
            dp.addParamenters("@reply", shopCommentsInfo.Reply);
            dp.addParamenters("@replySource", shopCommentsInfo.ReplySource);
            dp.addParamenters("@replyUserId", shopCommentsInfo.ReplyUserId);
            return dp.execSPScalar(sp);
        }
    }
}
