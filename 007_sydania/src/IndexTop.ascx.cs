/*
 * Header control that repeats the other header's login lookup without the domain setting. On first
 * load it fetches the current user id and, for a positive id, the nickname, and exposes both
 * through public fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Controls_IndexTop : System.Web.UI.UserControl
{
    public int gLoginId = 0;
    public string gLoginName = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first GET fills the fields. On postback gLoginId stays 0 and gLoginName stays
        // empty, so markup that reads them shows the signed-out state.
        if (!Page.IsPostBack)
        {
            sydania.BLL.User userBll = new sydania.BLL.User();
            sydania.BLL.sydaniaUser douser = new sydania.BLL.sydaniaUser();
            gLoginId = douser.getUserID();
            if (gLoginId > 0)
            {
                sydania.Model.UserInfo item = userBll.GetUserInfo(gLoginId.ToString());
                gLoginName = item.NickName;
            }
        }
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
