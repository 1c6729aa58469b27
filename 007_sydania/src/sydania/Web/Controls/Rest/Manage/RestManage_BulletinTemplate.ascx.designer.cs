namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManage_BulletinTemplate
    {
        protected global::System.Web.UI.WebControls.DataGrid dataGrid;
        protected global::PageInfoControl.myPageControl MyPageControl1;
    }
}
