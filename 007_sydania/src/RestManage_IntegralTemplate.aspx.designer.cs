public partial class Rest_Manage_RestManage_IntegralTemplate
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.DataGrid dataGrid;
}
