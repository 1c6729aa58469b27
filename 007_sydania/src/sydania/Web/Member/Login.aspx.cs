/*
 * Login page code-behind that only declares the form and the UserLogin1 control; its load handler
 * does no work of its own.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace sydania.Web.Member
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public class Login : System.Web.UI.Page
    {
        protected sydania.Web.Controls.Member.UserLogin UserLogin1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    
    }
}
