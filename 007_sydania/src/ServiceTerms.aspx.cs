/*
 * Service terms page that loads the current template's Member/ServiceTerms.ascx control into
 * phServiceTerms and sets the page title; the template folder name comes from
 * ValidateHelper.getTemplate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using GarnoLix;

public class Member_ServiceTerms : System.Web.UI.Page
{
    protected PlaceHolder phServiceTerms;
    public string RestName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        ValidateHelper vh = new ValidateHelper();
        phServiceTerms.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/Member/ServiceTerms.ascx"));
        this.Page.Title = "服务条款";
    }

   
}
