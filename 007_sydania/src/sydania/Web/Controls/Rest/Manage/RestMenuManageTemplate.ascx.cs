/*
 * Lists one restaurant's menu items a page at a time, filtered by menu class. Page_Load checks
 * login, reads pageNo, restID and menuClassID from the query string, and checks that the user
 * manages restID. It then binds the repeater and the pager. orderNumber holds the number of the
 * first row on the current page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// 餐厅后台管理菜单管理
    /// </summary>
    public class RestMenuManageTemplate : System.Web.UI.UserControl
    {
        protected Repeater rptRestMenu;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected Label lblMsg;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        private sydaniaUser du = new sydaniaUser();
        public int orderNumber = 1;
        public int pageNo = 1;
        public int restID = 0;
        private int menuClassID = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            pageNo = Global.RequestInt("pageNo", 1);
            // restID arrives as a string and is parsed here; menuClassID defaults to 0 when it is
            // absent.
            restID = int.Parse(Global.RequestInt("restID"));
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            rest.CheckManger(restID);
            menuClassID = Global.RequestInt("menuClassID",0);
            dataGridDatabind();
        }

        private void dataGridDatabind()
        {
            DataTableData dtd = null;
            MyPageControl1.CurrentPageIndex = pageNo;
            // For page 3 with a page size of 10, this gives (3 - 1) * 10 + 1 = 21, the number of
            // the first row on that page.
            orderNumber = (MyPageControl1.CurrentPageIndex - 1) * MyPageControl1.PageSize + 1;
            // Data is fetched only for a positive restaurant id and a class id of 0 or more.
            if (restID > 0 && menuClassID >= 0)
            {
                MenuTable menulTablet = new MenuTable();
                dtd = menulTablet.GetPageData(restID, menuClassID, "", 0, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            }

            rptRestMenu.DataSource = dtd.Data;
            rptRestMenu.DataBind();

            // An empty result hides the pager and shows lblMsg.
            if (dtd.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = dtd.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
                lblMsg.Visible = true;
            }
        }

 
    }
}
