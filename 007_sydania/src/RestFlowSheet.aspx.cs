/*
 * Page_Load builds the path ~/Template/<name>/controls/Rest/RestFlowSheet.ascx from
 * ValidateHelper.getTemplate(), adds that control to phRestFlowSheet, and sets the page title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Rest_Manage_RestFlowSheet : System.Web.UI.Page
{
    protected PlaceHolder phRestFlowSheet;

    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        this.phRestFlowSheet.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/Rest/RestFlowSheet.ascx"));
        this.Page.Title = "订餐流程介绍";
    }
}
