/*
 * Lists a restaurant's suite-menu elements page by page. Page_Load reads restID, classID and
 * pageNo from the query, calls CheckManger and then repBind on every request. repBind sets the
 * pager's current page, fetches that page through SuiteMenuElementGet using the pager's PageSize,
 * updates the record total, hides the pager when the total is 0, and binds the repeater.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    /// <summary>
    /// SuiteMenuElementManage 套餐元素管理
    /// </summary>
    public class SuiteMenuElementManageTemplate : System.Web.UI.UserControl
    {
        protected Repeater rep;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected Label lblRestID;

        sydaniaUser du = new sydaniaUser();
        SydaniaClass dc = new SydaniaClass();
        sydania.BLL.Rest rest = new sydania.BLL.Rest();
        int pageNo = 0;
        int restID = 0;
        int classID = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The string form of RequestInt is parsed, so a value that is not numeric makes
            // int.Parse throw. A missing pageNo defaults to 1.
            restID = int.Parse(Global.RequestInt("restID"));
            classID = int.Parse(Global.RequestInt("classID"));
            pageNo = Global.RequestInt("pageNo", 1);

            rest.CheckManger(restID);

            repBind();
        }

        /// <summary>
        /// 分页数据绑定
        /// </summary>
        private void repBind()
        {
            sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();

            // The page index is set before the query because SuiteMenuElementGet reads
            // CurrentPageIndex back from the pager.
            MyPageControl1.CurrentPageIndex = pageNo;

            DataTableData data = sm.SuiteMenuElementGet(restID, classID, 0, 0, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            // TotalRecord is updated only when data came back. Otherwise the pager keeps its
            // earlier total, and it is hidden when that total is 0.
            if (data.Data != null)
            {
                MyPageControl1.TotalRecord = data.RecordCount;
            }
            if (MyPageControl1.TotalRecord == 0)
            {
                MyPageControl1.Visible = false;
            }
            rep.DataSource = data.Data;
            rep.DataBind();
        }
    }
}
