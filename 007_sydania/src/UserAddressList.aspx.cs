/*
 * Shell page for the address list: the embedded UserAddressList control does all the work, and
 * Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
/// <summary>
/// UserAddressList 地址列表
/// </summary>
public class User_UserAddressList : System.Web.UI.Page
{
    protected Controls_User_UserAddressList UserAddressList1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
