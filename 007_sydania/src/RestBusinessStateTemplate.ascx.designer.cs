public partial class Controls_Rest_Manage_RestBusinessStateTemplate
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl RestBusinessState_list;
}
