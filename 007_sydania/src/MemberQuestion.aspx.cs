/*
 * Code-behind for a logged-in member's page that changes the security question and answer through
 * AjaxPro calls. Page_Load registers the page type for AJAX and enforces login. Each AJAX method
 * identifies the member by duser.getUserID() and hashes any supplied password with mySecurity.md5
 * before comparing it or passing it to the User business object.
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

public partial class User_Member_MemberQuestion : System.Web.UI.Page
{
    sydaniaUser duser = new sydaniaUser();
    User user = new User();
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(User_Member_MemberQuestion));
        duser.checkLogin();
    }

    [AjaxPro.AjaxMethod]
    public string ChangeQuestion(string oldPwd, string question, string key)
    {
        if (!Global.IsLength(oldPwd, 4, 17))
            return "原密码格式不正确!";

        oldPwd = new mySecurity().md5(oldPwd);
        int result = user.ModifyQuestion(oldPwd, question, key, duser.getUserID().ToString());

        // ModifyQuestion's result 1 maps to "0" (success) and -1 to the wrong-old-password
        // message; any other value gives a generic failure text.
        if (result == 1)
            return "0";

        if (result == -1)
            return "原密码不正确!";

        return "更新失败!";
    }
    [AjaxPro.AjaxMethod] //验证原密码是否正确
    public string validatePwd(string oldPwd)
    {
        
        UserInfo userInfo = user.GetUserInfo(duser.getUserID().ToString());
        oldPwd = new mySecurity().md5(oldPwd);

        // Compares the hash of the typed password with the stored hash: "-1" on mismatch, "0" on
        // match.
        if (userInfo.Password != oldPwd)//原密码不正确
            return "-1";
        return "0";
    }
    [AjaxPro.AjaxMethod]
    public UserInfo GetInfo()
    {
        return user.GetUserInfo(duser.getUserID().ToString());
    }
}
