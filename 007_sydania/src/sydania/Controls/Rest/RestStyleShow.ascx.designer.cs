namespace sydania.Controls.Rest
{
    public partial class RestStyleShow
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl divName;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divNote;
    }
}
