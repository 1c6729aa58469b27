namespace sydania.Web.Controls.Member
{
    public partial class UserLogin
    {
        protected System.Web.UI.HtmlControls.HtmlInputText tbxEmail;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdBackUrl;
    }
}
