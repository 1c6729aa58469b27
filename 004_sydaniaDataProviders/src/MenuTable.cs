/*
 * Manages the dishes of a restaurant menu: adding a dish, loading one dish into a MenuTableInfo,
 * listing and paging dishes, collecting their prices, deleting and reordering. Each method loads
 * named parameters onto the shared SqlDataport and runs one stored procedure. GetPageData and
 * GetTable share sp_getRestMenuTable, with paging done by execSPGetPageDataTable. GetList and
 * GetPriceList share dp_getRestMenuList, where @manage selects the mode. GetList passes paging
 * values to that procedure and reads the page totals from a second result table.
 */
using System;
using System.Data;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[ tbl_menu ]的数据访问类
    /// </summary>
    public class MenuTable : IMenuTable
    {
        #region sql
        /// <summary>
        /// The helper and the sp command-text field are instance state, so every method of one
        /// MenuTable works through the same SqlDataport.
        /// </summary>
        private SqlDataport dp = new SqlDataport();
        string sp;
        #endregion

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="menuTableInfo">实体对象</param>
        /// <returns></returns>
        public int AddInfo(MenuTableInfo menuTableInfo)
        {
            sp = "sp_addMenu";
            dp.addParamenters("@restID", menuTableInfo.RestID);
            // The dish's own @id is sent along with all its fields.
            dp.addParamenters("@id", menuTableInfo.MenuTableId);
            dp.addParamenters("@classID", menuTableInfo.ClassId);
            dp.addParamenters("@name", menuTableInfo.Name);
            dp.addParamenters("@price", menuTableInfo.Price);
            dp.addParamenters("@MainNote", menuTableInfo.MainNote);
            dp.addParamenters("@Calorie", menuTableInfo.Calorie);
            dp.addParamenters("@Pabulum", menuTableInfo.Pabulum);
            dp.addParamenters("@Taste", menuTableInfo.Taste);
            dp.addParamenters("@photo", menuTableInfo.Photo);
            dp.addParamenters("@MenuPhotoID", menuTableInfo.MenuPhotoID);
            dp.addParamenters("@note", menuTableInfo.Note);
            dp.addParamenters("@deliverDay", menuTableInfo.DeliverDay);
            dp.addParamenters("@amount", menuTableInfo.Amount);

            // The scalar from sp_addMenu is returned unchanged.
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// 取得单件
        /// </summary>
        /// <param name="menuTableInfo"></param>
        /// <returns></returns>
        public MenuTableInfo GetInfo(MenuTableInfo menuTableInfo)
        {
            sp = "[sp_getMenuTable]";
            dp.addParamenters("@id", menuTableInfo.MenuTableId);
            dp.addParamenters("@userID", menuTableInfo.UserId);
            // Both the dish id and the user id go to the procedure. The passed object is filled in
            // place, and it is returned as it came when no row is found.
            DataRow dr = dp.execSPGetDataRow(sp);
            if (dr != null)
            {
                menuTableInfo.Calorie = dr["Calorie"].ToString();
                menuTableInfo.ClassId = Convert.ToInt32(dr["ClassId"]);
                menuTableInfo.MainNote = dr["MainNote"].ToString();
                menuTableInfo.MenuTableId = Convert.ToInt32(dr["Id"]);
                menuTableInfo.Name = dr["Name"].ToString();
                menuTableInfo.Note = dr["Note"].ToString();
                menuTableInfo.OrderNumber = Convert.ToInt32(dr["OrderNumber"]);
                menuTableInfo.Pabulum = dr["Pabulum"].ToString();
                menuTableInfo.Photo = dr["Photo"].ToString();
                // Price is read back through its string form and float.Parse, so it is parsed with
                // the current culture's number format.
                menuTableInfo.Price = float.Parse(dr["Price"].ToString());
                menuTableInfo.RestID = Convert.ToInt32(dr["RestID"].ToString());
                menuTableInfo.State = Convert.ToInt32(dr["State"].ToString());
                menuTableInfo.Taste = dr["Taste"].ToString();
                menuTableInfo.Url = dr["Url"].ToString();
                menuTableInfo.MenuPhotoID = Convert.ToInt32(dr["menuPhotoID"]);
                menuTableInfo.DeliverDay = Convert.ToInt32(dr["deliverDay"]);
                menuTableInfo.Amount = Convert.ToInt32(dr["amount"]);
            }
            return menuTableInfo;
        }
        /// <summary>
        /// 取得分页数据集
        /// </summary>
        /// <param name="restId"></param>
        /// <param name="classId">菜类编号</param>
        /// <param name="keyWord"></param>
        /// <param name="sort">排序号</param>
        /// <param name="pageSize"></param>
        /// <param name="currentPage"></param>
        /// <returns></returns>
        public DataTableData GetPageData(int restId, int classId, String keyWord, int sort, int pageSize, int currentPage)
        {
            sp = "[sp_getRestMenuTable]";
            // restId is sent as a string, while classId and sort are sent as integers.
            dp.addParamenters("@restId", restId.ToString());
            dp.addParamenters("@classID", classId);
            dp.addParamenters("@keyWord", keyWord);
            dp.addParamenters("@sort", sort);
            // pageSize and currentPage are not procedure parameters here. execSPGetPageDataTable
            // receives them and returns a DataTableData for that page.
            DataTableData result = dp.execSPGetPageDataTable(sp, pageSize, currentPage);
            return result;
        }
        /// <summary>
        /// 取得记录集
        /// </summary>
        /// <param name="restId"></param>
        /// <param name="classId">菜类编号</param>
        /// <param name="keyWord"></param>
        /// <param name="sort">排序号</param>
        /// <returns></returns>
        public DataTable GetTable(int restId, int classId, String keyWord, int sort)
        {
            sp = "[sp_getRestMenuTable]";
            dp.addParamenters("@restId", restId.ToString());
            dp.addParamenters("@classID", classId);
            // Single quotes in the keyword are doubled before it is sent, so Joe's goes out as
            // Joe''s. keyWord must not be null, since Replace is called on it.
            dp.addParamenters("@keyWord", keyWord.Replace("'", "''"));
            dp.addParamenters("@sort", sort);
            DataTable dt = dp.execSPGetDataTable(sp);
            return dt;
        }
        /// <summary>
        /// 取得记录集
        /// </summary>
        /// <param name="info">MenuTableInfo对象</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="pageSize">分页大小</param>
        /// <returns></returns>
        public MenuTableList GetList(MenuTableInfo info, int pageIndex, int pageSize)
        {
            // Name serves as the search keyword, OrderNumber as the sort code and OrderByPrice as
            // the price ordering. The procedure also receives pageIndex and pageSize and does the
            // paging itself.
            dp.addParamenters("@classID", info.ClassId);
            dp.addParamenters("@restId", info.RestID);
            dp.addParamenters("@keyWord", info.Name);
            dp.addParamenters("@deliverDay", info.DeliverDay);
            dp.addParamenters("@sort", info.OrderNumber);
            dp.addParamenters("@orderByPrice", info.OrderByPrice);
            dp.addParamenters("@pageIndex", pageIndex);
            dp.addParamenters("@pageSize", pageSize);
            // "0" selects the paged list; GetPriceList sends "1" to the same procedure.
            dp.addParamenters("@manage", "0");
            DataSet ds = dp.execSPGetDataSet("[dp_getRestMenuList]");
            MenuTableList result = new MenuTableList();
            if (ds != null)
            {
                // The first result table holds the dishes. Only id, restID, name, MenuPhotoID and
                // Price are copied into each MenuTableInfo.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    MenuTableInfo menu = new MenuTableInfo();
                    menu.MenuTableId = Convert.ToInt32(dr["id"]);
                    menu.RestID = Convert.ToInt32(dr["restID"]);
                    menu.Name = Convert.ToString(dr["name"]);
                    menu.MenuPhotoID = Convert.ToInt32(dr["MenuPhotoID"]);
                    menu.Price = Convert.ToSingle(dr["Price"]);
                    result.List.Add(menu);
                }
                // The second result table carries one row of paging totals; if it is empty,
                // PageInfo keeps its initial values. A null DataSet gives back a MenuTableList
                // with nothing added.
                if (ds.Tables[1].Rows.Count > 0)
                {
                    result.PageInfo.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["pageIndex"]);
                    result.PageInfo.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["pageSize"]);
                    result.PageInfo.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]);
                    result.PageInfo.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalPage"]);
                }
            }
            return result;
        }
        /// <summary>
        /// 取得后台菜品价格集合
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public float[] GetPriceList(MenuTableInfo info)
        {
            // Unlike the other methods in this class, this one calls ClearSqlPareamters first. It
            // then sends the same filters as GetList, but without sort, price order or paging
            // values.
            dp.ClearSqlPareamters();
            dp.addParamenters("@classID", info.ClassId);
            dp.addParamenters("@restId", info.RestID);
            dp.addParamenters("@keyWord", info.Name);
            dp.addParamenters("@deliverDay", info.DeliverDay);
            // "1" asks dp_getRestMenuList for its management mode, and only the price column of
            // each returned row is read.
            dp.addParamenters("@manage", "1");
            DataTable dt = dp.execSPGetDataTable("[dp_getRestMenuList]");
            float[] result = null;
            // No rows give null instead of an empty array. Example: three rows priced 12.5, 8 and
            // 20 produce the array {12.5, 8, 20} in row order.
            if (dt.Rows.Count > 0)
            {
                result = new float[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result[i] = Convert.ToSingle(dt.Rows[i]["price"]);
                }
            }
            return result;
        }
        /// <summary>
        /// 删除指定的菜单
        /// </summary>
        /// <param name="menuTableId"></param>
        /// <returns></returns>
        public int Delete(int menuTableId, int userId)
        {
            sp = "[sp_deleteMenu]";
            dp.addParamenters("@id", menuTableId);
            dp.addParamenters("@userID", userId);
            // sp_deleteMenu receives the requesting user id along with the dish id, and its scalar
            // is returned unchanged.
            int result = dp.execSPScalar(sp);
            return result;
        }
        /// <summary>
        /// 菜管理（置顶、上移、下移等）
        /// </summary>
        /// <param name="menuTableId"></param>
        /// <param name="userId"></param>
        /// <param name="operation">操作编码 I;置顶,u:上移,d:下移,B:置底</param>
        /// <returns></returns>
        public int Manage(int menuTableId, int userId, String operation)
        {
            sp = "[sp_ManageMenuTable]";
            dp.addParamenters("@id", menuTableId);
            dp.addParamenters("@userID", userId);
            dp.addParamenters("@operation", operation);
            // Same pattern as Delete: the dish id, user id and operation code go to
            // sp_ManageMenuTable, and its scalar is returned as it is.
            int result = dp.execSPScalar(sp);
            return result;
        }

    }
}
