/*
 * Exposes four AjaxPro steps for password recovery, each accepting either an email or a nickname.
 * The value counts as an email when the pattern matches anywhere in it, and as a nickname
 * otherwise. CheckEmail confirms the account exists, getQ returns its security question, and
 * CheckKey compares the answer and on success stores the identifier in session. changeP accepts a
 * new password only when that session value equals the identifier it receives.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using sydania.Model;
using sydania.Utility;
using sydania.BLL;


public partial class Template_Default_Controls_Member_ForgetPassword : System.Web.UI.UserControl
{
    private User user = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Template_Default_Controls_Member_ForgetPassword));
    }

    #region 确定email以及输入的是否在数据库中存在
    [AjaxPro.AjaxMethod]
    public string CheckEmail(string Email)
    {
        //判断输入的Email是不是合法的邮箱
        if (Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            // "0" means the account was found: a true result from checkEmail is reported as a
            // missing email, and for nicknames a false checkNickName means found.
            if (!Global.IsLength(Email, 50))
                return "邮箱长度不符!";
            else if (user.checkEmail(Email)) //判定email是否已存在
                return "邮箱不存在!";
            else
                return "0";
        }
        else
        {
            if (!user.checkNickName(Email))
                return "0";
            else
                return "昵称不存在！";
        }
        
    }
    #endregion

    #region 取问题
    [AjaxPro.AjaxMethod]
    public string getQ(string Email)
    {
        if (Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            UserSimpleInfo userinfo = user.GetUserSimpleInfoByEmail(Email);
            return user.GetUserInfo(userinfo.Id.ToString()).Question;
        }
        else 
        {
            return user.GetUserSimpleInfoByNickName(Email)["Question"].ToString();
        }
    }
    #endregion

    #region 确定答案是否正确
    [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
    public string CheckKey(string Email, string key)
    {
        UserSimpleInfo userinfo = new UserSimpleInfo();
        if (Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
        {
            userinfo = user.GetUserSimpleInfoByEmail(Email);
            if (user.GetUserInfo(userinfo.Id.ToString()).Key == key)
            {
                // changeP checks this session entry, so the answer step must succeed in the same
                // session first.
                HttpContext.Current.Session["ForgetPasswordEmail"] = Email;
                return "1";
            }
            else
                return "答案有误!请重新输入!";
        }
        else
        {
            if (user.GetUserSimpleInfoByNickName(Email)["Key"].ToString() == key)
            {
                HttpContext.Current.Session["ForgetPasswordEmail"] = Email;
                return "1";
            }
            else
                return "答案有误!请重新输入!";
        }
    }
    #endregion

    #region 改密码
    [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
    public string changeP(string p,string Email)
    {
        //格式不正确 返回
        if (!Global.IsLength(p, 4, 17))
            return "密码格式不正确!";

        //未通过问题验证 返回
        if (Email == null || (HttpContext.Current.Session["ForgetPasswordEmail"] as string) != Email)
            return "操作有误!";

        // The password is hashed with mySecurity().md5 first; a nickname is then resolved to its
        // email so the account can be looked up by email.
        p = new mySecurity().md5(p);
        if (!Regex.IsMatch(Email, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
            Email = user.GetUserSimpleInfoByNickName(Email)["Email"].ToString();
        // The current stored password is passed along with the new hash, and only a result of 1 is
        // reported as success.
        int result = user.ModifyPassword(user.GetUserSimpleInfoByEmail(Email).Id.ToString(), user.GetUserSimpleInfoByEmail(Email).Password, p);

        if (result == 1)
            return "1";

        return "操作有误!";
    }
    #endregion
}
