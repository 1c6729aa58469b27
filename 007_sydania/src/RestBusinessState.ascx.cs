/*
 * Shop business-state control that exposes AjaxPro methods to page script. Page_Load registers the
 * class and copies the requested state into Tstate; islogin returns "0" or a re-login message;
 * changshopstate forwards a change with the session user's id; getinfo returns a shop's state
 * record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using sydania.BLL.Shop;
using sydania.Model.Shop;
using GarnoLix;
using AjaxPro;

public partial class Controls_Rest_Manage_RestBusinessState : System.Web.UI.UserControl
{
    sydaniaUser du = new sydaniaUser();
    ShopState objstate = new ShopState();
    public String Tstate = "-1";
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Rest_Manage_RestBusinessState)); 
        Tstate = Global.Request("state", "-1");

    }
    [AjaxPro.AjaxMethod]
    public string islogin()
    {
        // Only a negative IsLogin result yields the message. A result of 0 or above returns "0".
        if (du.IsLogin()<0)
            return "您已经退出，请重新登录！";
        else
            return "0";
    }

    [AjaxPro.AjaxMethod]
    public int changshopstate(string content, string oretime, int shopid, int state)
    {
        int userid = du.getUserID();
        return objstate.ChangShopState(content, oretime, shopid, state, userid);
    }

    [AjaxPro.AjaxMethod]
    public ShopBusinessStateInfo getinfo(int shopid)
    {
        ShopBusinessStateInfo info = objstate.getinfo(shopid);
        // Rewrites RestroeTime in place as a short date string. DateTime.Parse throws if the
        // stored text isn't a parseable date.
        info.RestroeTime = DateTime.Parse(info.RestroeTime).ToShortDateString();
        return info ;
    }
}
