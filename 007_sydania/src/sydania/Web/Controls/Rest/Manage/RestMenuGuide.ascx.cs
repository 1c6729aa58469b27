/*
 * Code-behind for the menu management navigation bar: it adds only typed Profile and
 * ApplicationInstance accessors and does nothing on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// 菜单管理导航栏
    /// </summary>
    public class RestMenuGuide : System.Web.UI.UserControl
    {
        /// <summary>
        /// Hides the base Profile member with a cast to DefaultProfile, so code in the control gets
        /// typed access.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
