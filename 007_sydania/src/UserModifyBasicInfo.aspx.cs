/*
 * Shell page for editing basic profile data: the embedded UserModifyBasicInfo control does all the
 * work, and Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
/// <summary>
/// UserModifyBasicInfo 修改基本资料
/// </summary>
public class User_UserModifyBasicInfo : System.Web.UI.Page
{
    protected Controls_User_UserModifyBasicInfo UserModifyBasicInfo1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
