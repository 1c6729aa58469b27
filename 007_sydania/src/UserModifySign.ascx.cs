/*
 * Shows and saves the logged-in user's signature and note. Page_Load registers the class for AJAX,
 * checks the login and loads both fields on every load. SaveForm writes the submitted values for
 * the current user.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ajax;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class Controls_User_UserModifySign : System.Web.UI.UserControl
{
    private sydaniaUser duser = new sydaniaUser();
    private User user = new User();

    protected void Page_Load(object sender, EventArgs e)
    {
        Ajax.Utility.RegisterTypeForAjax(typeof(Controls_User_UserModifySign));            
        duser.checkLogin();
        InitData();
    }

    private void InitData()
    {
        int userId = duser.getUserID();
        UserSign sign = user.GetSign(userId.ToString());

        tbSign.Value = sign.Sign;
        // The note is placed as inner HTML of its element, while the signature goes into a value.
        tbNote.InnerHtml = sign.Note;


    }

    [AjaxMethod]
    public string SaveForm(string Sign,string Note)
    {
        UserSign modifySign = new UserSign();

        // The user id comes from the login, not from the client.
        modifySign.UserId = duser.getUserID().ToString();
        modifySign.Sign = Sign;
        modifySign.Note = Note;

        // "0" signals success to the client script.
        if(user.ModifySign(modifySign))
            return "0";
        
        return "更新失败";        
    }
}
