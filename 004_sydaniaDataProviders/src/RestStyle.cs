/*
 * Reads and maintains restaurant site skins: fetching one style or a list for a restaurant,
 * switching a restaurant to a named skin, adding and updating entries in the style collection, and
 * producing a report. Every method loads parameters onto the shared SqlDataport and runs one
 * stored procedure. GetInfo and GetTable both use sp_restStyle_get, with GetInfo adding
 * @restStyleID to pick a single row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[restStyle]的数据访问类
    /// </summary>
    public class RestStyle : IRestStyle
    {
        private SqlDataport dp = new SqlDataport();
        public RestStyleInfo GetInfo(RestStyleInfo info)
        {
            // The style id, restaurant id and state all go to the procedure in string form.
            dp.addParamenters("@restStyleID", info.RestStyleID.ToString());
            dp.addParamenters("@restID", info.RestID.ToString());
            dp.addParamenters("@state", info.State.ToString());
            DataRow dr = dp.execSPGetDataRow("sp_restStyle_get");
            // Unlike the other GetInfo methods shown here, no row gives back null rather than an
            // empty object, so callers must check the result.
            RestStyleInfo result = null;
            if (dr != null)
            {
                result = new RestStyleInfo();
                // RestID is taken from the argument; it is not read from the row.
                result.RestID = info.RestID;
                result.RestStyleID = Convert.ToInt32(dr["id"]);
                result.Name = dr["name"].ToString();
                result.CssPath = dr["cssPath"].ToString();
                result.CssHeadPath = dr["cssHeadPath"].ToString();
                result.Price = Convert.ToSingle(dr["price"]);
                result.Note = dr["note"].ToString();
                result.State = Convert.ToInt32(dr["state"]);
            }
            return result;
        }
        /// <summary>
        /// 取得集合
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataTable GetTable(RestStyleInfo info)
        {
            dp.addParamenters("@restID", info.RestID.ToString());
            dp.addParamenters("@state", info.State.ToString());
            DataTable dt = dp.execSPGetDataTable("sp_restStyle_get");
            return dt;
        }
        /// <summary>
        /// 网站换肤
        /// </summary>
        /// <returns></returns>
        public int RestStyleUpdate(RestStyleInfo info)
        {
            // The skin is chosen by its name, not by its id, and the procedure's scalar result is
            // returned unchanged.
            dp.addParamenters("@restID", info.RestID.ToString());
            dp.addParamenters("@restStyleName", info.Name);
            return dp.execSPScalar("sp_restStyle_update");
        }
        /// <summary>
        /// 餐厅集合新增
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int RestStyleCollectionsAdd(RestStyleInfo info)
        {
            dp.addParamenters("@name", info.Name);
            dp.addParamenters("@cssPath", info.CssPath);
            dp.addParamenters("@cssHeadPath", info.CssHeadPath);
            dp.addParamenters("@price", info.Price);
            dp.addParamenters("@note", info.Note);
            // State goes as a string while Price is passed as a float, and the scalar from
            // sp_RestStyleCollectionsAdd is returned.
            dp.addParamenters("@state", info.State.ToString());
            return dp.execSPScalar("sp_RestStyleCollectionsAdd");
        }
        /// <summary>
        /// 餐厅集合更新
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int RestStyleCollectionsUpdate(RestStyleInfo info)
        {
            // This takes the same fields as RestStyleCollectionsAdd, plus @restStyleID, which
            // names the collection entry to change.
            dp.addParamenters("@restStyleID", info.RestStyleID);
            dp.addParamenters("@name", info.Name);
            dp.addParamenters("@cssPath", info.CssPath);
            dp.addParamenters("@cssHeadPath", info.CssHeadPath);
            dp.addParamenters("@price", info.Price);
            dp.addParamenters("@note", info.Note);
            dp.addParamenters("@state", info.State.ToString());
            return dp.execSPScalar("sp_RestStyleCollectionsUpdate");
        }
        public DataTable RestStyleReport()
        {
            // No parameters are added before the report procedure runs.
            return dp.execSPGetDataTable("sp_RestStyleReport");
        }
    }
}
