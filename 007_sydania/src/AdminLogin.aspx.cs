/*
 * Handles the administrator login form: the trimmed name and raw password go to
 * AdminUser.loginCheck, and they are passed to setCookieSessionData only when it returns a
 * positive value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using sydania.BLL.admin;

/// <summary>
/// 系统管理员登录（楼宇标准化、订单楼宇分布表按 Session 中的管理员检查权限）
/// </summary>
public partial class adminweb_Login : System.Web.UI.Page
{
    private AdminUser au = new AdminUser();

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnLogin_Click(object sender, EventArgs e)
    {
        string name = txtName.Text.Trim();
        // The password is not trimmed, so spaces around it count.
        string pass = txtPassword.Text;
        if (name == string.Empty || pass == string.Empty)
        {
            lblMsg.Text = "请输入用户名和密码！";
        }
        else if (au.loginCheck(name, pass) > 0)
        {
            au.setCookieSessionData(name, pass);
            lblMsg.Text = "登录成功！";
        }
        else
        {
            lblMsg.Text = "用户名或密码错误！";
        }
    }
}
