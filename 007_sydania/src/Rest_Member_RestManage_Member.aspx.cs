/*
 * A member management page that also exposes two AjaxPro methods. Page_Load shows divContent or
 * divDemo depending on the ValidateHelper check, registers the page type with AjaxPro so the
 * browser can call ResetPassword and DelUser, then calls checkLogin. Each AJAX method checks
 * IsShopManager on its own and returns a string. That string is a permission message, the numeric
 * result of the user operation, or the text of a caught exception.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using sydania.Model;
using sydania.BLL;
using sydania.Utility;

using GarnoLix;

using sydania.BLL.admin;


using System.Data.OleDb;
using System.Data.SqlClient;

public partial class Rest_Member_RestManage_Member : System.Web.UI.Page
{
    sydaniaUser du = new sydaniaUser();

    protected void Page_Load(object sender, EventArgs e)
    {

        //权限管理
        ValidateHelper valid = new ValidateHelper();
        valid.Rest_Member_RestManage_Member_Page_Load<Rest_Member_RestManage_Member>();
        // A false result hides divContent and shows divDemo in its place.
        if (!valid.Rest_Member_RestManage_Member_Page_Load<Rest_Member_RestManage_Member>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }     

        // Without this registration, client script cannot reach the methods marked
        // AjaxMethodAttribute.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Member_RestManage_Member));
        du.checkLogin();
    }
    /// <summary>
    /// Returns the number from UserPasswordInit as text, or 没有权限！ when the caller is not a shop
    /// manager. Exceptions come back as message plus stack trace rather than being thrown.
    /// </summary>
    [AjaxPro.AjaxMethodAttribute()]
    public string ResetPassword(int userID, string password)
    {
        try
        {
            if (!du.IsShopManager())
            {
                return "没有权限！";
            }
            sydania.BLL.admin.User user = new sydania.BLL.admin.User();
            UserInfo userInfo = new UserInfo();
            userInfo.UserId = userID.ToString();
            userInfo.Password = password;
            int result = user.UserPasswordInit(userInfo);
            return result.ToString();
        }
        catch (Exception ex) { return ex.Message + ex.StackTrace; }
    }
    /// <summary>
    /// The user is not removed. Instead, UserStateChange sets their State to -1. A caller who
    /// passes their own user id gets 不能删除用户本人！ and nothing changes.
    /// </summary>
    [AjaxPro.AjaxMethodAttribute()]
    public string DelUser(int userID)
    {
        try
        {
            if (!du.IsShopManager())
            {
                return "没有权限！";
            }
            if (userID == du.getUserID())
            {
                return "不能删除用户本人！";
            }
            sydania.BLL.admin.User user = new sydania.BLL.admin.User();
            UserInfo userInfo = new UserInfo();
            userInfo.UserId = userID.ToString();
            userInfo.State = -1;
            return user.UserStateChange(userInfo).ToString();
        }
        catch (Exception ex) { return ex.Message + ex.StackTrace; }
    }
    

}
