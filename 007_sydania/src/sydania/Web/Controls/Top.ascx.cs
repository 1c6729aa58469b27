/*
 * Code-behind for a header control with an empty load handler. Its only members cast the current
 * context's profile to DefaultProfile and its application instance to global_asax for use by the
 * markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace sydania.Web.Controls
{
    public partial class Top : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }
    }
}
