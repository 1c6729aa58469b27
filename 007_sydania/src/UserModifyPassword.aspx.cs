/*
 * Shell page for changing the password: the embedded UserModifyPassword control does all the work,
 * and Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
/// <summary>
/// UserModifyPassword 修改密码
/// </summary>
public class User_UserModifyPassword :System.Web.UI.Page
{
    protected Controls_User_UserModifyPassword UserModifyPassword1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
