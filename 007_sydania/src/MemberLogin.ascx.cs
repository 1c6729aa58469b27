/*
 * Login user control. On load it shows the name of the restaurant given by restID and sends
 * members who are already logged in to /Member.aspx. Otherwise it prefills the email box and keeps
 * the myurl return address in a hidden field. Login is exposed to client script through AjaxPro
 * and returns "1" on success or the error text from sydaniaUser.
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
using AjaxPro;
using sydania.Utility;


/// <summary>
/// 用户登录控件
/// </summary>
public class Template_Default_Controls_Member_MemberLogin : System.Web.UI.UserControl
{
    /// <summary>
    /// Created by the field initializer, so it exists on every instance whether or not Page_Load
    /// has run.
    /// </summary>
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    string EMAIL_COOKIE = "useremail";
    string PASSWORD_COOKIE = "userpassword";
    string REMEMBER_COOKIE = "chkre";

    HtmlInputHidden hdBackUrl; //返回前页URL
    HtmlInputText tbxEmail; //用户邮箱
    Label lblRest; //载入餐馆ID
    protected void Page_Load(object sender, EventArgs e)
    {
        hdBackUrl = (HtmlInputHidden)this.FindControl("hdBackUrl");//返回前页URL
        tbxEmail = (HtmlInputText)this.FindControl("tbxEmail");//用户邮箱
        lblRest = (Label)this.FindControl("lblRest");//载入餐馆ID
        //获取餐馆ID
        Rest tr = new Rest();
        int restID = Global.RequestInt("restID", 3);
        lblRest.Text = tr.GetInfo(restID).Name;
        Page.Title = "会员登录";

        // Registers this type with AjaxPro so the page emits client proxies for methods marked
        // AjaxMethod, such as Login.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Template_Default_Controls_Member_MemberLogin));
        if (du.IsLogin() == 1)
        {
            Response.Redirect("/Member.aspx"); //如果已登录则跳转到会员中心
        }
        else
        {
            tbxEmail.Value = du.getLoginName();
            string url = Request.QueryString["myurl"];
            if (url != null && url != "") hdBackUrl.Value = url;

        }
    }


    /// <summary>
    /// 登录
    /// </summary>
    [AjaxPro.AjaxMethod()]
    public string Login(string email, string password)
    {
        if (du.Login(email, password, true))
        {
            return "1";
        }
        else
        {
            return du.ErrorMessage;
        }
    }
}
