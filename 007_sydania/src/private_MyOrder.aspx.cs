/*
 * A page that loads the MyOrder user control from the template folder chosen by ValidateHelper,
 * then sets the page title.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using GarnoLix;

public partial class private_MyOrder : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断模版
        ValidateHelper validate = new ValidateHelper();
        // If getTemplate returns Default, this loads
        // ~/Template/Default/controls/private/MyOrder.ascx. It runs on every request, postbacks
        // included.
        phMyOrder.Controls.Add(this.LoadControl("~/Template/" + validate.getTemplate() + "/controls/private/MyOrder.ascx"));

        Page.Title = "我的订单" + new SydaniaClass().getTitle();
    }
}
