/*
 * A page that holds a ShopCommentsManage control field and does no work of its own on load.
 */
using System;
using sydania.BLL;
using sydania.Model;
using sydania.Web.Controls.Rest;

public partial class Shop_Comments : System.Web.UI.Page
{   
    protected ShopCommentsManage ShopCommentsManage1;
   
    protected void Page_Load(object sender, EventArgs e)
    {
         
    }
   
}
