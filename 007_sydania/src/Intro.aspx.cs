/*
 * Builds the shop introduction page by loading the Intro user control from the active template's
 * ShopManage folder into the phIntro placeholder on every page load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.Model;
using System.Web.SessionState;

public partial class Shop_Intro : System.Web.UI.Page, IRequiresSessionState
{
    private Rest _Rest = new Rest();

    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper h = new GarnoLix.ValidateHelper();
        // The folder name comes from ValidateHelper.getTemplate(), so the rendered control changes
        // with the active template.
        phIntro.Controls.Add(LoadControl("~/Template/" + h.getTemplate() + "/controls/ShopManage/Intro.ascx"));
        
    }
}
