/*
 * Data access for restaurant map markers. AddInfo writes one marker through a stored procedure.
 * GetInfo builds on GetInfoTable, so reading a marker as an object and as a table runs the same
 * procedure with the same single parameter.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// 餐厅地图标记
    /// </summary>
    public class RestMap : IRestMap
    {
        private SqlDataport dp = new SqlDataport();

        #region IRestMap 成员

        /// <summary>
        /// 添加（已有时修改）餐厅的地图标记
        /// </summary>
        public int AddInfo(RestMapInfo myInfo)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", myInfo.RestID);
            dp.addParamenters("@MapCity", myInfo.MapCity);
            dp.addParamenters("@MapX", myInfo.MapX);
            dp.addParamenters("@MapY", myInfo.MapY);
            // The procedure's scalar is returned as is; the summary says an existing marker is
            // modified rather than duplicated.
            return dp.execSPScalar("sp_RestMap_add");
        }

        /// <summary>
        /// 获取餐厅的地图标记，没有时返回null
        /// </summary>
        public RestMapInfo GetInfo(int restID)
        {
            DataTable dt = GetInfoTable(restID);
            // A null table and an empty table both give null.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            // Only the first row is used; any further rows for the same restaurant are ignored.
            DataRow dr = dt.Rows[0];
            RestMapInfo myInfo = new RestMapInfo();
            myInfo.RestID = int.Parse(dr["RestId"].ToString());
            myInfo.MapCity = dr["MapCity"].ToString();
            // MapX and MapY are read with int.Parse, so a non-integer or null value in either
            // column throws instead of being rounded.
            myInfo.MapX = int.Parse(dr["MapX"].ToString());
            myInfo.MapY = int.Parse(dr["MapY"].ToString());
            return myInfo;
        }

        /// <summary>
        /// 获取餐厅的地图标记(DataTable格式)
        /// </summary>
        public DataTable GetInfoTable(int restID)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@RestId", restID);
            return dp.execSPGetDataTable("sp_RestMap_getInfo");
        }

        #endregion
    }
}
