public partial class Rest_Member_RestManage_Member
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl divContent;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDemo;
}
