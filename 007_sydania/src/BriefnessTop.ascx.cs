/*
 * Header control that, on a page's first load, asks the user business layer for the signed-in
 * user's id and, when the id is positive, looks up that user's nickname. The id, the name and a
 * configured domain are left in public fields for the markup.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Controls_BriefnessTop : System.Web.UI.UserControl
{
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    public int gLoginId = 0;
    public string gLoginName = "";
    public string OfficalDomain = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every request, postbacks included. ToString on a missing key throws, so the
        // OfficalDomain app setting must exist.
        OfficalDomain = System.Configuration.ConfigurationManager.AppSettings["OfficalDomain"].ToString();
        if (!Page.IsPostBack)
        {
            sydania.BLL.User userBll = new sydania.BLL.User();
            sydania.BLL.sydaniaUser douser = new sydania.BLL.sydaniaUser();
            gLoginId = douser.getUserID();
            // An id of zero or less counts as signed out and leaves gLoginName empty. On postback
            // both fields keep their defaults.
            if (gLoginId > 0)
            {
                sydania.Model.UserInfo item = userBll.GetUserInfo(gLoginId.ToString());
                gLoginName = item.NickName;
            }
        }
    }
}
