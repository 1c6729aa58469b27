public partial class Rest_Gift_GiftManageTemplate
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.DataGrid dataGrid;
}
