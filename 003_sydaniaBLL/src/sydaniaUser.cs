/*
 * Member login state is kept in a browser cookie named sydaniaMember that lasts 30 days and whose
 * subkeys are DES-encrypted. Login checks credentials through BLL.User with an MD5 password hash.
 * On success it writes a du subkey holding six pipe-separated fields, plus a username subkey when
 * the name should be remembered. getUserID, getUserNickName and getUserEmail decrypt du and pick
 * fields by position. logout writes a zero id, IsLogin treats any id above 0 as logged in, and
 * checkLogin, checkLoginText and CheckIshopManager end the response when their check fails.
 */
using System;
using System.Data;
using System.Web;

namespace sydania.BLL
{
    public class sydaniaUser
    {
        private string _cookieName = "sydaniaMember";
        private string _loginDataName = "du";
        private string _errorMessage = "";
        private sydania.Utility.myDESEncryptor _des = new sydania.Utility.myDESEncryptor();

        public sydaniaUser()
        {
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public string getCookieData(string key)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(_cookieName);

            if (cookie == null)
            {
                return "";
            }
            else
            {
                try
                {
                    // Any exception while decrypting yields an empty string, just as a missing
                    // cookie does, so callers cannot tell the two apart.
                    return _des.DesDecrypt(cookie.Values.Get(key));
                }
                catch 
                {
                    return "";
                }
            }
        }

        public void setCookie(string key, string value)
        {
            // The value is encrypted so getCookieData can decrypt it. The request's existing
            // cookie is reused so its other subkeys are sent back, and each write moves the expiry
            // to 30 days from now.
            value = _des.DesEncrypt(value);
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(_cookieName);

            if (cookie == null)
            {
                cookie = new HttpCookie(_cookieName);
                cookie.Values.Set("null", "true");
                
            }
            else
            {
                cookie.Values.Set("key", cookie.Values.Get("du"));
                
            }
            cookie.Values.Set(key, value);

            cookie.Expires = DateTime.Now.AddDays(30);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }

        private void setCookie(string s)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(_cookieName);

            if (cookie == null)
                cookie = new HttpCookie(_cookieName);
            // This replaces the whole cookie value with s, so every earlier subkey is dropped.
            // Login builds s as name=value pairs joined by &, so a username subkey survives only
            // if rememberName adds it again.
            cookie.Value = s;
            cookie.Expires = DateTime.Now.AddDays(30);
            HttpContext.Current.Response.Cookies.Set(cookie);
        }


        public int getUserID()
        {

            string s = getCookieData(_loginDataName);
            int id;
            // An empty or undecryptable cookie gives "", whose first split part fails TryParse and
            // yields 0. After logout the first field is "0", which also yields 0.
            if (!(int.TryParse(s.Split('|')[0], out id)))
            {
                return 0;
            }
            else
            {
                return id;
            }
        }

        public string getUserEmail()
        {
            string s = getCookieData(_loginDataName);
            string[] parts = s.Split('|');
            // Email is field 4 of du. With fewer than five fields, for example an empty cookie,
            // this returns "" instead of throwing. After logout the field is a single space.
            return parts.Length > 4 ? parts[4] : "";
        }

        public string getUserNickName()
        {
            string s = getCookieData(_loginDataName);
            string[] parts = s.Split('|');
            // Nickname is field 2 of du, guarded the same way as the email, so a short or empty
            // value returns "".
            return parts.Length > 2 ? parts[2] : "";
        }

        public string getLoginName()
        {
            return getCookieData("username");
        }
        public bool Login(string loginName, string password, bool rememberName)
        {
            sydania.Model.UserInfo ui = new sydania.Model.UserInfo();
            sydania.BLL.User bu = new sydania.BLL.User();
            sydania.Utility.mySecurity ms = new sydania.Utility.mySecurity();

            ui.Email = loginName;
            ui.Password = ms.md5(password);
            // Column 0 of the returned row holds the status code, and on success columns 1 to 5
            // hold user fields. A null row or a non-numeric status throws here rather than
            // returning false.
            DataRow dr = bu.Login(ui, "2");
            int result = int.Parse(dr[0].ToString());

            // -1, -2, -3 and -10 each get their own message. Any other code except 1 falls to the
            // final branch, which uses the same message as -1.
            if (result == -1)
            {
                _errorMessage = "用户名称不存在！";
                return (false);
            }
            else if (result == -2)
            {
                _errorMessage = "登录密码不正确！";
                return (false);
            }
            else if (result == -3)
            {
                _errorMessage = "该用户账户已被停用！";
                return (false);
            }
            else if (result == -10)
            {
                _errorMessage = "登录参数不正确！";
                return (false);
            }
            else if (result == 1)
            {
                
                // Columns 1 to 5 become fields 0 to 4, and the request's client address becomes
                // field 5. For example, a row 42, p, nick, q, e gives 42|p|nick|q|e|address, so
                // getUserID reads 42, getUserNickName nick and getUserEmail e.
                string s = "du=" + _des.DesEncrypt(dr[1].ToString() + "|" + dr[2].ToString() + "|" + dr[3].ToString() + "|" + dr[4].ToString() + "|" + dr[5].ToString() + "|" + HttpContext.Current.Request.UserHostAddress);
                
                

                if (rememberName)
                {
                    // The name is stored in the same DES form, so getLoginName can decrypt it.
                    s += ("&username=" + _des.DesEncrypt(loginName));
                }
                setCookie(s);
                return (true); 
            
            }
            else
            {
                _errorMessage = "用户名称不存在！";
                return (false);
            }
        }

        public void logout()
        {
            // Six fields with id 0 keep the du layout intact, so the getters still split safely
            // while getUserID returns 0 and IsLogin returns -1.
            string s = "0| | | | | ";
            setCookie(_loginDataName,s);
        }

        public int IsLogin()
        {
            if (getUserID() > 0) return 1; else return -1;
        }

        public void checkLogin()
        {
            if (IsLogin() < 0)
            {
                HttpResponse response = HttpContext.Current.Response;
                HttpRequest request = HttpContext.Current.Request;
                // The full current URL is URL-encoded into myurl. If Redirect throws, a script is
                // written instead, pointing at /member/login.aspx on the request's host rather
                // than /Member/MemberLogin.aspx.
                string url = HttpUtility.UrlEncode(request.Url.ToString());
                try
                {
                    response.Redirect("/Member/MemberLogin.aspx?myurl=" + url);
                }
                catch
                {
                    response.Write("<script>location.href='http://" + request.ServerVariables["http_host"] + "/member/login.aspx?myurl=" + url + "';</script>");
                }
                // Ending the response stops page processing, so nothing after checkLogin runs for
                // a visitor who is not logged in.
                response.End();
            }
        }

        public void checkLoginText()
        {
            if (IsLogin() < 0)
            {
                HttpResponse response = HttpContext.Current.Response;
                // A plain-text message is written instead of a redirect, and the response is
                // ended.
                response.Write("请先登录！");
                response.End();
            }
        }
        
        public string getLoginUrl()
        {
            string url = "";
            HttpResponse response = HttpContext.Current.Response;
            HttpRequest request = HttpContext.Current.Request;
            url = HttpUtility.UrlEncode(request.Url.ToString());
            // This builds the same /member/login.aspx?myurl= link as checkLogin's script fallback,
            // but writes nothing to the response.
            url = "/member/login.aspx?myurl=" + url;
            return url;
        }

        /// <summary>
        /// 检测管理员权限
        /// </summary>
        public bool IsShopManager()
        {
            // Only the member whose cookie id is exactly 1 counts as shop manager; id 7, for
            // example, returns false.
            if (IsLogin() <= 0 || getUserID() != 1)
            {
                return false;
            }

            return true;
        }

        public void CheckIshopManager()
        {
            if (!IsShopManager())
            {
                // The response is ended right after the message, so the caller's page stops here
                // for anyone but id 1.
                HttpContext.Current.Response.Write("您没有权限！");
                HttpContext.Current.Response.End();
            }
        }
    }
}
