/*
 * After checking login, picks a building-management address for SrcUrl from the "snum" query
 * value. A value of 0 or a missing value gives AreaManage, and 1 to 4 give the province, city,
 * region and zone managers.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.BLL;

namespace sydania.Web.Rest.Manage
{
    public partial class AreaManage : System.Web.UI.Page
    {
        /// <summary>
        /// Stays empty for snum values outside 0 to 4.
        /// </summary>
        public string SrcUrl = "";
        sydaniaUser du = new sydaniaUser();
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            int sNum = 0;
            sNum = Global.RequestInt("snum", 0);

            if (sNum == 0)
                SrcUrl = "/Building/AreaManage.aspx";
            if (sNum == 1)
                SrcUrl = "/Building/ProvinceManager.aspx";
            if (sNum == 2)
                SrcUrl = "/Building/CityManager.aspx";
            if (sNum == 3)
                SrcUrl = "/Building/RegionManager.aspx";
            if (sNum == 4)
                SrcUrl = "/Building/zoneManager.aspx";
        }
    }
}
