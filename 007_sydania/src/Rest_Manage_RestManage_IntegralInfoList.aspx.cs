/*
 * Member page that checks login and, on the first request, sets the date range to run from the
 * member's registration date to today. It registers itself with AjaxPro so browser script can call
 * getIntegral, which returns the points totals from GetIntegralAll with 0 as its argument.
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
using AjaxPro;

public partial class Rest_Manage_RestManage_IntegralInfoList : System.Web.UI.Page
{
    sydaniaUser du = new sydaniaUser();
    Integral integral = new Integral();
    User user = new User();
    UserSimpleInfo userInfo = new UserSimpleInfo();

    /// <summary>
    /// 弹出提示信息
    /// </summary>
    /// <param name="mess"></param>
    private void ShowMessage(string mess)
    {
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", @"<script language='javascript'>alert('" + mess + @"！')</script>");
    }

    protected void Page_Load(object sender, EventArgs e)
    {

        // Registration runs on every request, postbacks included, so the client proxy script is
        // always emitted.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestManage_IntegralInfoList));
        du.checkLogin();
        if (!this.Page.IsPostBack)
        {
            userInfo = user.GetUserSimpleInfo(du.getUserID());
            // Both boxes use the yyyy-MM-dd format.
            tbStartDate.Text = userInfo.RegTime.ToString("yyyy-MM-dd");
            tbEndDate.Text = DateTime.Today.ToString("yyyy-MM-dd");
        }
    }

    [AjaxMethod()]
    public IntegralInfo getIntegral()
    {
        Integral integral = new Integral();
        IntegralInfo integralInfo = integral.GetIntegralAll(0);
        return integralInfo;
    }
}
