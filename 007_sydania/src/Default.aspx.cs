/*
 * Serves a page and two AjaxPro methods: one looks up a user by email, the other moves integral
 * from one user to another. Page_Load registers the class for AjaxPro, runs the login and manager
 * checks, and shows either divContent or divDemo depending on the validation helper.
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
using sydania.BLL.admin;
using sydania.DataProviders;
using AjaxPro;
using sydania.Utility;
using AdminUser = sydania.BLL.admin.AdminUser;
using User = sydania.BLL.User;
public partial class Rest_Gift_Default : System.Web.UI.Page
{

    AdminUser au = new AdminUser();
    User objUser = new User();
    Integral objIntegral = new Integral();
    sydania.BLL.sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Rest_Gift_Default));
        du.checkLogin();
        du.CheckIshopManager();
        GarnoLix.ValidateHelper validateHelper = new GarnoLix.ValidateHelper();
        validateHelper.Rest_Gift_Default_Page_Load<Rest_Gift_Default>();

        // When the helper returns false, only the demo block is shown; otherwise only the content
        // block is shown.
        if (!validateHelper.Rest_Gift_Default_Page_Load<Rest_Gift_Default>())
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
    [AjaxPro.AjaxMethod]
    public UserSimpleInfo GetUserInfo(string Email)
    {
        // Returns whatever the email lookup gives, with no login check in this method.
        return objUser.GetUserSimpleInfoByEmail(Email);
    }
    [AjaxPro.AjaxMethod]
    public bool MoveIntegral(int SourceUserId, int TargetUserId,int MoveIntegral,int integralClass, string content)
    {
        // The method repeats the Page_Load checks itself before any integral is moved.
        du.checkLogin();
        du.CheckIshopManager();
        try
        {
            // The requested amount is recorded before the move. Any exception is recorded with its
            // message and stack trace, and the client then receives false.
            errorCatchLog.Record(MoveIntegral.ToString(),"MoveIntegral");
            int auID = du.getUserID();
            SystemLog log = new SystemLog();
            log.Userid = auID;
            log.Content = content;
            return objIntegral.MoveIntegral(SourceUserId,TargetUserId,MoveIntegral,integralClass,log);
        }
        catch (Exception ex)
        {
            errorCatchLog.Record(ex.Message+ex.StackTrace, "MoveIntegral");
            return false;
        }
    }
    
}
