/*
 * Loads NewsView.ascx from the current template's ShopManage control folder into phNewsView on
 * every load.
 */
using System;
using sydania.BLL;

public partial class Shop_NewsView : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        phNewsView.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/ShopManage/NewsView.ascx"));
    }
}
