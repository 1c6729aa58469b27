/*
 * Renders one page of a restaurant's dishes into a Repeater for the management screen. It stops
 * with a login message when du.IsLogin() returns 0 or less. It reads page, restaurant, class and
 * delivery-day filters from the query and fetches that page and the total count through
 * SuiteMenu.SuiteMenuTableGet. The public fields and GetFilePath are read by the markup.
 */
namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using Rest = sydania.BLL.Rest;
using SuiteMenu = sydania.BLL.SuiteMenu;

using PageInfoControl;
using AjaxPro;
using sydania.DataProviders;
using System.Data.SqlClient;

using sydania.Utility;

using System.Web.SessionState;


public class SuiteMenuTableTemplate : UserControl
{
    protected Repeater rptRestMenu;
    protected myPageControl MyPageControl1;

    sydaniaUser du = new sydaniaUser();

    public int pageNo = 1;
    public int restID = 0;
    public int smClassID = 0;
    public int deliverTime = 0;
    public string IDStr = "";

    protected void Page_Load(object sender, EventArgs e)
    {
		Rest rest = new Rest();
        if (du.IsLogin() <= 0)
        {
            Response.Write("请选登陆!");
            Response.End();
        }

        pageNo = Global.RequestInt("pageNo", 1);
        restID = int.Parse(Global.RequestInt("restID"));
        smClassID = Global.RequestInt("SMClassID", 0);
        deliverTime = Global.RequestInt("deliverTime", 0);

        dataGridDatabind();
    }
    private void dataGridDatabind()
    {
        MyPageControl1.CurrentPageIndex = pageNo;
        SuiteMenu sm = new SuiteMenu();
        SuiteMenuTableInfo smTable = new SuiteMenuTableInfo();
        smTable.RestID = restID;
        smTable.ClassID = smClassID;
        smTable.ID = 0;
        smTable.DeliverDay = deliverTime;
        DataTableData dtd = sm.SuiteMenuTableGet(smTable, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        rptRestMenu.DataSource = dtd.Data;
        // IDStr collects the page's ids with a trailing comma; for example, rows 5 and 8 give
        // "5,8,".
        for (int i = 0; i < dtd.Data.Rows.Count; i++)
        {
            IDStr += dtd.Data.Rows[i]["id"].ToString() + ",";
        }
        rptRestMenu.DataBind();
        if (dtd.Data != null)
        {
            MyPageControl1.TotalRecord = dtd.RecordCount;
        }
        // The pager is hidden when the total record count is 0.
        if (MyPageControl1.TotalRecord == 0)
        {
            this.MyPageControl1.Visible = false;
        }
    }

    /// <summary>
    /// 得到菜单图片
    /// </summary>
    public string GetFilePath(int id)
    {
        // Photo id 0 maps to a fixed placeholder image; any other id is resolved by the data
        // provider.
        if (id == 0)
            return "/upload/system/menuNone.jpg";

        sydania.DataProviders.UserUploadFile uploadFileNeat = new sydania.DataProviders.UserUploadFile();
        return uploadFileNeat.GetFilePath(id);
    }
}
}
