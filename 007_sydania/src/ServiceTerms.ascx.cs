/*
 * Looks up the shop named by the restID query value (3 when that value is absent) and exposes its
 * name through the public RestName field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;
public class Template_Default_Controls_Member_ServiceTerms : System.Web.UI.UserControl
{
    public string RestName = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        int restID = Global.RequestInt("restID", 3);
        sydania.BLL.Rest rest = new sydania.BLL.Rest();
        RestName = rest.GetInfo(restID).Name;
    }
}
