/*
 * Lets a logged-in user change the password through AjaxPro: Page_Load registers the control and
 * checks login, then ChangePassword checks the length and sends MD5 hashes of both passwords to
 * User.ModifyPassword.
 */
using System;
using System.Web;
using System.Web.UI;
using sydania.BLL;
using sydania.Utility;

/// <summary>
/// UserModifyPassword 修改密码
/// </summary>
public partial class Controls_User_UserModifyPassword : System.Web.UI.UserControl
{
    sydaniaUser duser = new sydaniaUser();
    User user = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_User_UserModifyPassword));
        duser.checkLogin();
    }

    [AjaxPro.AjaxMethod]
    public string ChangePassword(string oldPwd, string newPwd)
    {
        if (!Global.IsLength(newPwd, 6, 16))
            return "新密码长度不正确!";

        int result = user.ModifyPassword(duser.getUserID().ToString(), new mySecurity().md5(oldPwd), new mySecurity().md5(newPwd));

        // The client treats "0" as success; -1 means the old password did not match, and any other
        // code is a general failure.
        if (result == 1)
            return "0";

        if (result == -1)
            return "原密码不正确!";

        return "更新失败!";
    }
}
