namespace sydania.Web.Install
{
    public partial class Index
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl anzhuang;
        protected System.Web.UI.HtmlControls.HtmlGenericControl buanzhuang;
    }
}
