public partial class Controls_User_UserModifySign
{
    protected System.Web.UI.HtmlControls.HtmlInputText tbSign;
    protected System.Web.UI.HtmlControls.HtmlTextArea tbNote;
}
