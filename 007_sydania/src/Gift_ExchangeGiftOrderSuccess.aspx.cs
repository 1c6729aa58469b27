/*
 * Confirms a gift order: on every load it points the lnkJFSC stylesheet at the current template
 * folder and writes the Gid query value (default 0) into Gidstr.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarnoLix;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class User_Gift_ExchangeGiftOrderSuccess : System.Web.UI.Page
{
    private sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        ValidateHelper vh = new ValidateHelper();
        lnkJFSC.Href = @"~/Template/" + vh.getTemplate() + "/css/jifenshangcheng.css";
        int Gid = Global.RequestInt("Gid", 0);

        Gidstr.InnerHtml = Gid.ToString();
    }
}
