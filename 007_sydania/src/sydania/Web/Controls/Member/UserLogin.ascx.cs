/*
 * Login user control: a logged-in visitor is redirected to the service main page, while anyone
 * else gets the remembered email and any myurl return address prefilled. Login checks the
 * verification code first and returns '2' if it fails, '1' on success, or the error text.
 * btnLogin_Click has no body, so logging in goes through the Ajax method.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
namespace sydania.Web.Controls.Member
{
    using AjaxPro;

    public partial class UserLogin : System.Web.UI.UserControl
    {
        string EMAIL_COOKIE = "useremail";
        string PASSWORD_COOKIE = "userpassword";
        string REMEMBER_COOKIE = "chkre";

        public string OfficalDomain = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            OfficalDomain = System.Configuration.ConfigurationManager.AppSettings["OfficalDomain"].ToString();
            AjaxPro.Utility.RegisterTypeForAjax(typeof(UserLogin));
            sydania.BLL.sydaniaUser check = new BLL.sydaniaUser();
            // Redirects only when IsLogin() is exactly 1, whereas the other controls test for any
            // value above 0.
            if (check.IsLogin() == 1)
            {
                Response.Redirect("/rest/manage/ServiceMain.aspx");
            }
            else
            {
                Cookie cookies = new Cookie();
                string emailcookie = cookies.GetCookieData(EMAIL_COOKIE);
                if (emailcookie != null) tbxEmail.Value = emailcookie;
                string backUrl = Request.QueryString["myurl"];
                // myurl is kept in the hidden field only when it is present and non-empty.
                if (backUrl != null && backUrl != "") hdBackUrl.Value = backUrl;
            }
        }

        [AjaxPro.AjaxMethod]
        public string Login(string email, string password, string VC)
        {
            sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
            if (!CheckCode.ValidateCode(VC))
            {
                return "2";
            }
            // Always asks for a persistent login (true).
            if (duser.Login(email, password, true))
            {
                return "1";
            }
            else
            {
                return duser.ErrorMessage;
            }
        }


        protected void btnLogin_Click(object sender, EventArgs e)
        {
           
        }
    }
}
