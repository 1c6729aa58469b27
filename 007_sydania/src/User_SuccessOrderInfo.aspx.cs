/*
 * Builds the order-success page from the parts of the active template. Page_Load asks
 * ValidateHelper whether the visitor is logged in. If so, it emits the UserTool script and gives
 * Band the class "Band"; if not, Band gets "Band1". Every stylesheet link, and each of the top,
 * order-info and bottom user controls loaded into the placeholders, is taken from the folder named
 * by getTemplate. Changing the template therefore switches every piece of the page at once.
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

using AjaxPro;

using GarnoLix;

public class Shop_Order_SuccessOrderInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
        //用户是否已经登陆
        ValidateHelper objValidateHelper = new ValidateHelper();

        objValidateHelper.Shop_Order_SuccessOrderInfo_Page_Load<Shop_Order_SuccessOrderInfo>();//验证登陆判断

        if (objValidateHelper.Shop_Order_SuccessOrderInfo_Page_Load<Shop_Order_SuccessOrderInfo>())//验证登陆判断
        {
            // This RegisterStartupScript overload does not add script tags itself, so the string
            // carries its own complete script element.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script type=\"text/javascript\" src=\"/js/UserTool/UserTool.js\"></script>");

            // The Band class depends on the login result, which gives logged-in and anonymous
            // visitors different styling.
            Band.Attributes.Add("class", "Band");

        }
        else
        {
            Band.Attributes.Add("class", "Band1");
        }


        //CSS区域
        lnkCss.Href = "~/Template/" + objValidateHelper.getTemplate() + "/css/CSS.css";
        
        lnkLib.Href = "~/Template/" + objValidateHelper.getTemplate() + "/css/Lib.css";
        lnkSP.Href = "~/Template/" + objValidateHelper.getTemplate() + "/css/Public.css";
        lnkSD.Href = "~/Template/" + objValidateHelper.getTemplate() + "/css/Default.css";
        // The UserTool stylesheet sits in the template's js folder rather than its css folder.
        lnkUT.Href = "~/Template/" + objValidateHelper.getTemplate() + "/js/UserTool/UserTool.css";
        

        //添加订单信息区域
        phSuccessOrderInfo.Controls.Add(LoadControl("~/Template/" + objValidateHelper.getTemplate() + "/controls/Shop/SuccessOrderInfo.ascx"));


        //添加顶部区域
        phTop.Controls.Add(LoadControl("~/Template/" + objValidateHelper.getTemplate() + "/controls/Shop/Top.ascx"));


        //添加底部区域
        phBottom.Controls.Add(LoadControl("~/Template/" + objValidateHelper.getTemplate() + "/controls/BottomNo51la.ascx"));
    }

    protected HtmlLink lnkLib;//框架CSS
    protected HtmlLink lnkSP;//框架CSS
    protected HtmlLink lnkSD;//页面CSS
    protected HtmlLink lnkCss;//公共CSS
    protected HtmlLink lnkUT;
    protected HtmlHead Head1;
    protected PlaceHolder phTop;
    protected PlaceHolder phSuccessOrderInfo;
    protected PlaceHolder phBottom;
    protected HtmlGenericControl Band;
    protected HtmlForm form1;
 

}
