/*
 * Loads RecruitmentView.ascx from the current template's ShopManage control folder into the
 * phRecruitmentView placeholder.
 */
using System;
using sydania.BLL;

public partial class Shop_RecruitmentView : System.Web.UI.Page
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
	    phRecruitmentView.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/ShopManage/RecruitmentView.ascx"));
    }
}
