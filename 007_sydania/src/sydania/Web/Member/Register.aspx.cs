/*
 * New user registration page that loads the current template's Member/UserRegister.ascx control
 * into phUserRegister, with the template folder chosen by ValidateHelper.getTemplate, and sets the
 * title through Header.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarnoLix;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace  sydania.Web.Member
{
    /// <summary>
    /// 用户注册
    /// </summary>
    public class Register : System.Web.UI.Page
    {
        protected PlaceHolder phUserRegister;

        protected void Page_Load(object sender, EventArgs e)
        {
            ValidateHelper vh = new ValidateHelper();
            //1,获取模板类型
            phUserRegister.Controls.Add(LoadControl("~/Template/" + vh.getTemplate() + "/controls/Member/UserRegister.ascx"));
            Header.Title = "新用户注册";
        }

      
    }
}
