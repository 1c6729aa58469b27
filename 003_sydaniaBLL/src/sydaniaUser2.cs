/*
 * Tracks the signed-in member of the current HTTP request through an encrypted cookie and handles
 * login, logout and login checks. The Login overloads set the lookup field and a password hashed
 * by ms.md5. Login then queries the user store, and saveData writes one cookie subkey holding
 * "id|name|nickname|class|email|ip", which the getters split by position. The constructor reads
 * HttpContext.Current, so instances work only during a request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.Utility;
using sydania.Model;

namespace sydania.BLL
{
    public class sydaniaUser2
    {
        /// <summary>
        /// Set only by IsLogin from the cookie. Login in mode 0 uses this value as the lookup key.
        /// </summary>
        private Int64 userID;
        private String userName;
        private String userPassword;
        private String userNewPassword;
        private String userEmail;
        private String loginParamenter;
        private string IP;
        private string cookieArrayName;
        private bool useCookie;
        private int cookieEx;
        private int loginModel;
        public string errorMessage;
        private string userCookieData;
        private string userCookieDataName;
        private myDESEncryptor des = new myDESEncryptor();

        public sydaniaUser2()
        {
            setCookieArrayName("sydaniaMember");
            setCookieTimeOut(5256000);
            errorMessage = "";
            setUseCookie(true);
            setIP();
            // Email lookup is the default mode until a Login overload changes it.
            loginModel = 2;
            userCookieDataName = "ud";
        }

        public void setIP()
        {
            // Client address taken from the request. saveData stores it as the sixth cookie field.
            IP = HttpContext.Current.Request.UserHostAddress;
        }

        public void setCookieTimeOut(int mm)
        {
            cookieEx = mm;
        }

        public void setCookieArrayName(string name)
        {
            cookieArrayName = name;
        }

        public void setUseCookie(bool b)
        {
            useCookie = b;
        }

        public void setPassword(string pwd)
        {
            mySecurity ms = new mySecurity();

            // Stores the ms.md5 result rather than the raw text. Login accepts it only if it is 32
            // characters long.
            userPassword = ms.md5(pwd);
        }

        public void setNewPassword(string pwd)
        {
            mySecurity ms = new mySecurity();

            userNewPassword = ms.md5(pwd);
        }

        public void setUserName(string name)
        {
            userName = name.Trim();
        }

        public void setUserEmail(string email)
        {
            userEmail = email.Trim();
        }

        public int setLoginModel
        {
            set
            {
                loginModel = value; // 0 userID   1  userName 2 email
            }
            get
            {
                return loginModel;
            }
        }

        public string UserClass()
        {
            try
            {
                // Field 3 of the member data. An absent cookie yields "", which splits into one
                // element, so the index throws and "" is returned.
                return getCookieData(userCookieDataName).Split('|')[3];
            }
            catch
            {
                return "";
            }
        }

        public void setCookie(string rName, string rValue)
        {
            // Encrypts the value, then writes a new cookie that carries only this one subkey and
            // expires in 30 days. Cookies.Set replaces any same-named cookie already queued on the
            // response.
            rValue = des.DesEncrypt(rValue);

            HttpCookie mc = new HttpCookie(cookieArrayName);

            mc.Values.Set(rName, rValue);

            mc.Expires = System.DateTime.Now.AddDays(30);

            HttpContext.Current.Response.Cookies.Set(mc);
        }

        public string getCookieData(string ss)
        {
            // Reads from the request. Returns "" when the cookie is missing, or when getting or
            // decrypting the subkey throws.
            HttpCookie mc = HttpContext.Current.Request.Cookies[cookieArrayName];
            try
            {
                if (mc != null)
                {
                    return des.DesDecrypt(mc.Values.Get(ss));
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }

        public int getUserID()
        {

            try
            {
                // Parses field 0 as the id, so "12|..." returns 12. An empty value splits into one
                // empty field and returns 0, as does any parse failure.
                if (getCookieData(userCookieDataName).IndexOf('|') > 0 || getCookieData(userCookieDataName).Split('|')[0].Length > 0)
                {
                    return int.Parse(getCookieData(userCookieDataName).Split('|')[0]);
                }
                return 0;
            }
            catch
            {
                return 0;
            }
        }

        public string getUserName()
        {
            try
            {
                // Field 1 of the member data, or "" if the cookie is missing or has too few
                // fields.
                return getCookieData(userCookieDataName).Split('|')[1];
            }
            catch
            {
                return "";
            }
        }

        public string getUserEmail()
        {
            try
            {
                return getCookieData(userCookieDataName).Split('|')[4];
            }
            catch
            {
                return "";
            }
        }

        public string getUserNickName()
        {
            try
            {
                return getCookieData(userCookieDataName).Split('|')[2];
            }
            catch
            {
                return "";
            }
        }

        public void setUserNickName(string name)
        {
            try
            {
                // If the first attempt throws, it is tried once more, and a second exception
                // reaches the caller.
                setUN(name);
            }
            catch
            {
                setUN(name);
            }
        }

        private void setUN(string name)
        {
            string udata = getCookieData(userCookieDataName);

            // Changes nothing unless the stored data has a '|' after its first character. It then
            // rebuilds exactly six fields with the new nickname, so data with fewer fields throws.
            if (udata.IndexOf('|') > 0)
            {
                string[] UserInfo = udata.Split('|');

                UserInfo[2] = name;

                udata = UserInfo[0] + "|" + UserInfo[1] + "|" + UserInfo[2] + "|" + UserInfo[3] + "|" + UserInfo[4] + "|" + UserInfo[5];

                setCookie(userCookieDataName, udata);
            }
        }

        public int IsLogin()
        {
            // Refreshes userID and userName from the cookie as a side effect. Returns 1 only for
            // an id above 0, otherwise -1.
            userID = getUserID();
            userName = getUserName();

            if (userID > 0)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        public int Login()
        {

            sydania.Model.UserInfo objInfo = new sydania.Model.UserInfo();
            User objTBuyUser = new User();
            // Modes 0, 1 and 2 pick user id, user name or email as both the lookup key and the
            // matching field on objInfo. Any other mode leaves loginParamenter at its previous
            // value.
            if (loginModel == 0)
            {
                loginParamenter = userID.ToString();
                objInfo.UserId = userID.ToString();
            }

            if (loginModel == 1)
            {
                loginParamenter = userName;
                objInfo.UserName = userName;
            }

            if (loginModel == 2)
            {
                loginParamenter = userEmail;
                objInfo.Email = userEmail;
            }

            // Returns -2 before any lookup when the key is shorter than two characters or the
            // password is not 32 characters long.
            if (loginParamenter.Length >= 2 && userPassword.Length == 32)
            {
                objInfo.Password = userPassword;
                objInfo.UserDetail.IP = IP;
                // The mode is passed as text. A null row gives -10. A "1" in column 0 means
                // success, and the row then goes to saveData; any other status gives -1.
                DataRow dr = objTBuyUser.Login(objInfo, loginModel.ToString());
                if (dr == null)
                {
                    return -10;
                }
                if (dr[0].ToString() == "1")
                {
                    saveData(dr);
                    errorMessage = "";
                    return 1;
                }
                else
                {
                    errorMessage = "还没有输入用户名和密码";
                    return -1;
                }
            }
            else
            {
                errorMessage = "还没有输入用户名和密码";
                return -2;
            }
        }

        public int Login(string name, string password)
        {
            setUserName(name);
            setPassword(password);
            loginModel = 1;
            return Login();
        }

        public int Login(string p, string password, int loginField)
        {
            // Only fields 1 and 2 set a key here. Field 0 uses userID as left by an earlier
            // IsLogin, and the password is hashed whatever the field.
            if (loginField == 1) setUserName(p);
            if (loginField == 2) setUserEmail(p);

            setPassword(password);
            loginModel = loginField;

            return Login();
        }

        /*** UCenter ** msn email 登陆 
         * 参数 Email , Password
         * * * */
        public int LoginFromMsn(string Email, string Password)
        {
            // Skips setPassword, so the caller must pass a value that is already 32 characters
            // long. The member is looked up by email.
            setUserEmail(Email);
            userPassword = Password; //此时的密码 为 MD5方式
            loginModel = 2;
            return Login();
        }

        private void saveData(DataRow dr)
        {
            if (useCookie)
            {
                // Builds "id|name|nickname|class|email|ip" from row columns 1 to 5 plus the
                // request IP. The getters and setUN rely on this field order.
                userCookieData = dr[1].ToString();// 用户ID
                userCookieData = userCookieData + "|" + dr[2].ToString();// 用户名
                userCookieData = userCookieData + "|" + dr[3].ToString();// 昵称
                userCookieData = userCookieData + "|" + dr[4].ToString();// 用户等级
                userCookieData = userCookieData + "|" + dr[5].ToString();// Email
                userCookieData = userCookieData + "|" + IP;// 登陆IP
                setCookie(userCookieDataName, userCookieData);
            }
        }

        public void logout()
        {
            if (useCookie)
            {
                // Keeps six fields so setUN still works, while the id 0 makes getUserID return 0
                // and IsLogin return -1.
                userCookieData = "0| | | | | ";
                setCookie(userCookieDataName, userCookieData);
            }
        }

        public void checkLogin()
        {
            if (IsLogin() < 0)
            {
                HttpResponse Response = HttpContext.Current.Response;
                HttpRequest Request = HttpContext.Current.Request;

                // The current URL is encoded so it can travel as the myurl query value. If
                // Redirect throws, a script sets location.href to the same login page instead.
                String tempUrl = HttpUtility.UrlEncode(Request.Url.ToString());
                try
                {
                    Response.Redirect("/member/login.aspx?myurl=" + tempUrl);
                }
                catch
                {
                    Response.Write("<script>location.href='http://" + Request.ServerVariables["http_host"] + "/member/login.aspx?myurl=" + tempUrl + "';</script>");
                }

                // Ends the response so the rest of the page does not run for an anonymous visitor.
                Response.End();
            }
        }

        public void checkLogin(string msg)
        {
            if (IsLogin() < 0)
            {
                HttpResponse Response = HttpContext.Current.Response;
                HttpRequest Request = HttpContext.Current.Request;
                String tempUrl = HttpUtility.UrlEncode(Request.Url.ToString());

                // A non-empty msg is shown in a script alert, and the script then goes to the
                // login page. An empty msg behaves like checkLogin().
                if (msg.Length > 0)
                {
                    try
                    {
                        Response.Write("<script>alert('" + msg + "');location.href='http://" + Request.ServerVariables["http_host"] + "/member/login.aspx?myurl=" + tempUrl + "';</script>");
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        Response.Redirect("/member/login.aspx?myurl=" + tempUrl);
                    }
                    catch
                    {
                        Response.Write("<script>location.href='http://" + Request.ServerVariables["http_host"] + "/member/login.aspx?myurl=" + tempUrl + "';</script>");
                    }
                }

                Response.End();
            }
        }

        public string getLoginUrl()
        {
            String tempUrl = "";
            HttpResponse Response = HttpContext.Current.Response;
            HttpRequest Request = HttpContext.Current.Request;
            tempUrl = HttpUtility.UrlEncode(Request.Url.ToString());
            tempUrl = "/member/login.aspx?myurl=" + tempUrl;
            return tempUrl;
        }

        public void checkLoginText()
        {
            if (IsLogin() < 0)
            {
                HttpResponse Response = HttpContext.Current.Response;
                Response.Write("请先登录！");
                Response.End();
            }
        }
    }
}
