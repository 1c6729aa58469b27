/*
 * Step page in a restaurant setup sequence. It reads restID on each load and sends the Previous
 * and Submit buttons to the neighbouring steps with that id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Rest_Manage_RestDeliveryAreaAdd : System.Web.UI.Page
{
    public int RestID = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs on every load, postbacks included, so the click handlers, which fire after
        // Page_Load, see the id. A missing id becomes 0.
        RestID = sydania.Utility.Global.RequestInt("restID", 0);
    }
    protected void btnPrev_Click(object sender, EventArgs e)
    {
        Response.Redirect("RestAdd2.aspx?restID="+RestID.ToString());    
    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        Response.Redirect("RestAdd3.aspx?restID=" + RestID.ToString());
    }
}
