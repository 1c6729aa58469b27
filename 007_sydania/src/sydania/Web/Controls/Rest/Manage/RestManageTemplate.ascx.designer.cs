namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManageTemplate
    {
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.DataGrid dataGrid;
    }
}
