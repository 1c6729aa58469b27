public partial class Rest_Gift_Default
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
}
