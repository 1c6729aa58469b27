/*
 * Writes the ExpendIntegral total from the integral record for du.getUserID() as plain text for an
 * AJAX caller, and writes "0" when no record is returned.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;


public partial class Member_ajax_AllIntegral : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Integral integral = new Integral();
        sydaniaUser du = new sydaniaUser();
        sydania.Model.IntegralInfo iInfo = integral.GetIntegralAll(du.getUserID());
        if (iInfo != null)
        {
            // Any exception raised while reading or formatting ExpendIntegral gives the same "0"
            // reply as a missing record, so the client cannot tell the two cases apart.
            try
            {
                Response.Write(iInfo.ExpendIntegral.ToString());
            }
            catch (Exception)
            {
                Response.Write("0");
            }
        }
        else
            Response.Write( "0");
    }
}
