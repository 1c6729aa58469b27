/*
 * Links hot labels to rests through stored procedures on the shared DP field. Both GetList
 * overloads call the same sp_HotLabel_Rest_getList procedure. One sends only the label id and
 * returns the first table. The other also sends sort, menu time and paging values, and reads a
 * second result table for page info. Append and Delete return true only on a scalar of exactly 1.
 */
using System;
using System.Data;
using sydania.IDAL;
using sydania.Model;

namespace sydania.DataProviders
{
    /// <summary>
    /// HotLabelToRest 的摘要说明
    /// </summary>
    public class HotLabelToRest : IHotLabelToRest
    {
        private SqlDataport DP = new SqlDataport();


        public DataTable GetList(int HotLabelId)
        {
            DP.addParamenters("@HotLabelId", HotLabelId);
            return DP.execSPGetDataTable("sp_HotLabel_Rest_getList");
        }

        public RestHotLabelList GetList(RestHostLabelListParaInfo info)
        {
            DP.addParamenters("@HotLabelId", info.HotLabelId);
            DP.addParamenters("@sortStr", info.SortStr);
            DP.addParamenters("@MenuDateTime", info.MenuDateTime);
            DP.addParamenters("@pageIndex", info.PageIndex);
            DP.addParamenters("@pageSize", info.PageSize);

            // The result must contain at least two tables, and the second must have at least one
            // row. Otherwise the indexing below throws.
            DataSet ds = DP.execSPGetDataSet("sp_HotLabel_Rest_getList");
            RestHotLabelList restList = new RestHotLabelList();
            // Table 0 holds the rows for the page. Row 0 of table 1 carries the page index, page
            // size, total count and total page count.
            restList.DT = ds.Tables[0];
            // Convert.ToInt32 throws InvalidCastException if a paging column is DBNull.
            restList.PageInfo.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["pageIndex"]);
            restList.PageInfo.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["PageSize"]);
            restList.PageInfo.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]);
            restList.PageInfo.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalPage"]);

            return restList;
        }

        public bool Append(int HotLabelId, int RestId)
        {
            DP.addParamenters("@HotLabelId", HotLabelId);
            DP.addParamenters("@RestId", RestId);

            if (DP.execSPScalar("sp_HotLabel_Rest_append") == 1)
                return true;
            else
                return false;
        }

        public bool Delete(int Id)
        {
            DP.addParamenters("@Id", Id);

            if (DP.execSPScalar("sp_HotLabel_Rest_delete") == 1)
                return true;
            else
                return false;
        }
    }
}
