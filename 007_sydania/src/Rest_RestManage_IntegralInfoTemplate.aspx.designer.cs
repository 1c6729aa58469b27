public partial class Rest_RestManage_IntegralInfoTemplate
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.DataGrid dataGrid;
}
