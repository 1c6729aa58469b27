public partial class Rest_Manage_RestManage_Integral
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
}
