/*
 * Page for adjusting one user's integral through AjaxPro calls. Page_Load registers the class,
 * runs the login and manager checks, and toggles divContent and divDemo on the helper result. A
 * script can look a user up by email and then call IntegralOperat.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxPro;
using sydania.BLL;
using sydania.Model;
using sydania.BLL.admin;
using User = sydania.BLL.User;

public partial class Rest_Gift_IntegralOperat : System.Web.UI.Page
{
    
    #region 初始化变量

    AdminUser au = new AdminUser();
    Integral objIntegral = new Integral();
    Spread spread = new Spread();
    User objUser = new User();
    sydaniaUser du = new sydaniaUser();

    #endregion

    #region 重载
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Rest_Gift_IntegralOperat));
        du.checkLogin();
        du.CheckIshopManager();
        GarnoLix.ValidateHelper validateHelper = new GarnoLix.ValidateHelper();
        validateHelper.Rest_Gift_IntegralOperat_Page_Load<Rest_Gift_IntegralOperat>();

        // When the helper returns false, only the demo block is shown.
        if (!validateHelper.Rest_Gift_IntegralOperat_Page_Load<Rest_Gift_IntegralOperat>())
        {

            this.divContent.Visible = false;
            this.divDemo.Visible = true;

        }
        else
        {
            this.divContent.Visible = true;
            this.divDemo.Visible = false;
        }
    }
    #endregion


    [AjaxPro.AjaxMethod]
    public UserSimpleInfo GetUserInfo(string Email)
    {
        return objUser.GetUserSimpleInfoByEmail(Email);
    }
    /// <summary>
    /// Checks login and manager rights again inside the call, then hands the amount, class, note
    /// and log entry to spread.IntegralOperat.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public bool IntegralOperat(int userID, int source, float integral, int integralClassID, string note,string content)
    {
        du.checkLogin();
        du.CheckIshopManager();
        // The log user id comes from au here, not from du, and the content text comes from the
        // caller.
        int auID = au.getUserID();
        SystemLog log = new SystemLog();
        log.Userid = auID;
        log.Content = content;
        // The bool result goes straight back to the client. There is no try/catch, so exceptions
        // are not turned into false here.
        return spread.IntegralOperat(userID, source, integral, integralClassID, note, log);
    }
}
