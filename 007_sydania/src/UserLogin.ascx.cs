/*
 * Offers an AjaxPro login method and a count of unread chat messages for the current user, both
 * backed by the sydaniaUser business object.
 */
using System;
using System.Configuration.Provider;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using sydania.Utility;
using sydania.Model;
using sydania.BLL;

public partial class Controls_MyDelivery_UserLogin : System.Web.UI.UserControl
{
    sydaniaUser duser = new sydaniaUser();
    User user = new User();
    Integral objIntegral = new Integral();//积分业务

    private string EMAIL_COOKIE = "useremail";
    private string PASSWORD_COOKIE = "userpassword";
    private string REMEMBER_COOKIE = "chkre";//一週間免入力

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_MyDelivery_UserLogin));
    }

    [AjaxPro.AjaxMethod]
    public string Login(string Email, string Password, int RememberMe)
    {

        // Returns "0" on success and otherwise the error text the login object sets, and
        // RememberMe counts as true only when it is exactly 1.
        if (duser.Login(Email, Password, RememberMe == 1 ? true : false))
        {

            return "0";
        }
        else
        {
            return duser.ErrorMessage;
        }
    }

    /// <summary>
    /// Returns -1 for a visitor who is not logged in, and otherwise the amount the chat layer
    /// reports for messages to this user with state 0.
    /// </summary>
    public int GetChatNewMsgCount()
    {
        if (duser.IsLogin() > 0)
        {
            Chat objChat = new Chat();
            ChatMessageInfo chatMessageInfo = new ChatMessageInfo();
            chatMessageInfo.IsGetAmount = 1;
            chatMessageInfo.ToUserId = duser.getUserID();
            chatMessageInfo.State = 0;
            return objChat.ChatMessageGetAmount(chatMessageInfo);
        }
        else
        {
            return -1;
        }
    }
}
