/*
 * User control that shows either a logged-in summary or a login form. For a logged-in member it
 * fills the nickname, rank image, spend and spread points, an unread message count and a logout
 * link carrying the current URL. For a visitor it prefills the email box from the useremail
 * cookie. Login is an AjaxPro method that returns '0' on success, unlike the other login controls
 * here, which return '1'.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.DataProviders;
using User = sydania.BLL.User;
using Chat = sydania.BLL.Chat;
public partial class Controls_Member_UserLoginInfo : System.Web.UI.UserControl
{
    sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
    User user = new User();
    Integral objIntegral = new Integral();

    string EMAIL_COOKIE = "useremail";
    string PASSWORD_COOKIE = "userpassword";
    string REMEMBER_COOKIE = "chkre";
    public string gUrl = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Member_UserLoginInfo));     
        if (duser.IsLogin() > 0)
        {
            tblLogined.Visible = true;
            tblLogin.Visible = false;
            int userid = duser.getUserID();

            sydania.Model.UserSimpleInfo userInfo = user.GetUserSimpleInfo(userid);
            if (userInfo != null) lblNickName.InnerHtml = HttpUtility.HtmlEncode(userInfo.NickName);
            
            //设置用户等级信息
            Top_UserRate.InnerHtml = GetRatePath(userInfo.UserRate);
          sydania.Model.IntegralInfo integralEarn =   objIntegral.GetIntegralAll(userid);
            
                // Format "0" rounds the points to whole numbers with no decimals.
                lblIntegralExpendValue.InnerHtml = integralEarn.ExpendIntegral.ToString("0");
                LblIntegralSpreadValue.InnerHtml = integralEarn.SpreadIntegral.ToString("0");

            //用户收到的消息条数
            int chatNewCount = GetChatNewMsgCount();
            // Only a positive count is written, so both zero and the -1 not-logged-in value leave
            // the span as it is.
            if (chatNewCount > 0) spanChatNewCount.InnerHtml = chatNewCount.ToString();

            // RawUrl is URL-encoded so it can be passed intact as the myurl query parameter.
            string returnUrl = System.Web.HttpUtility.UrlEncode(Request.RawUrl.ToString());
            UserInfo_LogoutLink.HRef = "/member/logout.aspx?myurl=" + returnUrl;

        }
        else
        {
            tblLogined.Visible = false;
            Cookie cookie = new Cookie();
            string emailcookie = cookie.GetCookieData(EMAIL_COOKIE);
            if (emailcookie != null) UserInfo_tbEmail.Value = emailcookie;

        }
    }

    [AjaxPro.AjaxMethod]
    public string Login(string Email, string Password, int RememberMe)
    {
        // RememberMe 1 means remember; any other number does not.
        if (duser.Login(Email, Password, RememberMe == 1 ? true : false))
        {
            return "0";
        }
        else
        {
            return duser.ErrorMessage;
        }
    }

    public int GetChatNewMsgCount()
    {
        // Counts messages sent to the current user with State 0, with IsGetAmount set to 1;
        // returns -1 when nobody is logged in.
        if (duser.IsLogin() > 0)
        {
            Chat chat = new Chat();
            sydania.Model.ChatMessageInfo info = new sydania.Model.ChatMessageInfo();
            info.IsGetAmount = 1;
            info.ToUserId = duser.getUserID();
            info.State = 0;
            return chat.ChatMessageGetAmount(info);
        }
        return -1;
    }

    private string GetRatePath(int rate)
    {
        return user.GetUserRatePath(rate);
    }
}
