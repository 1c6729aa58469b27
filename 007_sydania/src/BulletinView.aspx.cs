/*
 * Loads BulletinView.ascx into phBulletinView, taking the template folder from the application
 * cache entry named template.
 */
using System;
using sydania.BLL;
using System.Web;

public partial class Shop_BulletinView : System.Web.UI.Page
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        phBulletinView.Controls.Add(LoadControl("~/Template/" + HttpContext.Current.Cache.Get("template") + "/controls/ShopManage/BulletinView.ascx"));
    }
}
