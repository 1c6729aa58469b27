public partial class user_UserIntegralTemplate
{
    protected System.Web.UI.WebControls.Label lblMsg;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.Repeater rep;
}
