/*
 * Wraps the stored procedures that assign areas to managers, all through one SqlDataport object
 * held in a field. Each method clears that object's parameter list, adds its own parameters and
 * runs a single procedure. GetList turns a two-table result into a page of items: the first table
 * holds area rows and the second holds the paging figures.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    public class AreaManagerSet : IAreaManagerSet
    {
        public AreaManagerSet()
        {
        }
        /// <summary>
        /// One data port per instance holds the parameter list for every method here, so calls on
        /// the same instance must not overlap.
        /// </summary>
        SqlDataport sqldt = new SqlDataport();

        public AreaManagerSetList GetList(AreaManagerSetInfo objpram)
        {
            // Clearing first drops parameters left by the previous call on this shared data port,
            // which would otherwise be sent again.
            sqldt.ClearSqlPareamters();
            sqldt.addParamenters("@userid", objpram.UserId);
            sqldt.addParamenters("@pageindex", objpram.PageIndex);
            sqldt.addParamenters("@PageSize", objpram.PageSize);

            AreaManagerSetList myitem = new AreaManagerSetList();

            DataSet ds = sqldt.execSPGetDataSet("dp_ManagerArea_get");
            // A missing data set gives null, not an empty list, so callers must test for null.
            if (ds == null) return null;

            AreaManagerSetInfo item;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                item = new AreaManagerSetInfo();

                // int.Parse works on the column's text; a DBNull gives an empty string and a
                // FormatException.
                item.Id = int.Parse(dr["managerid"].ToString());
                item.AreaName = dr["name"].ToString();
                item.RegionName = dr["regionname"].ToString();
                item.ZoneName = dr["zonename"].ToString();

                myitem.Items.Add(item);
            }

            // The paging row is read by position and expects at least one row in the second table.
            DataTable dtpage = ds.Tables[1];
            DataRow drpage = dtpage.Rows[0];
            myitem.PageInfo.TotalPage = int.Parse(drpage["totalpage"].ToString());
            myitem.PageInfo.TotalCount = int.Parse(drpage["totalcount"].ToString());
            myitem.PageInfo.PageIndex = int.Parse(drpage["pageindex"].ToString());
            myitem.PageInfo.PageSize = int.Parse(drpage["pagesize"].ToString());
            return myitem;
        }

        public DataTable GetAreanotinManager(AreaManagerSetInfo objpram)
        {
            sqldt.ClearSqlPareamters();
            sqldt.addParamenters("@Managerid",objpram.UserId);
            sqldt.addParamenters("@zoneid",objpram.ZoneId);
            DataTable dt = sqldt.execSPGetDataTable("dp_NotinManagerArea");
            return dt;
        }
        public int AddManagerArea(AreaManagerSetInfo objpram)
        {
            sqldt.ClearSqlPareamters();
            sqldt.addParamenters("@userid", objpram.UserId);
            sqldt.addParamenters("@areaid", objpram.StrId);
            return sqldt.execSPScalar("dp_AreaManager_add");
        }

        public int DelManagerArea(string strid)
        {
            sqldt.ClearSqlPareamters();
            sqldt.addParamenters("@sqlstr", strid);
            return sqldt.execSPScalar("dp_AreaManager_del");
        }

        public DataTable Getqyjl()
        {
            return sqldt.execSPGetDataTable("dp_QYJL_get");
        }
    }
}
