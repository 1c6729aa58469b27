public partial class Controls_Member_DefaultUserLogin
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl UserLogout;
    protected System.Web.UI.HtmlControls.HtmlGenericControl lblNickName;
    protected System.Web.UI.HtmlControls.HtmlGenericControl UserLogin;
}
