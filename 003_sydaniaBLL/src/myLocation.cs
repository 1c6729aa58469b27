/*
 * Returns all regions by creating a new DataProviders.myLocation on every call and returning its
 * table, without going through the DALFactory used by the other classes here.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{
    public class myLocation
    {
        public DataTable getRegionAll()
        {
            sydania.DataProviders.myLocation dp = new sydania.DataProviders.myLocation();
            return dp.getRegionAll();
        }
    }
}
