public partial class Controls_Rest_Manage_RestOrderPrint
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
}
