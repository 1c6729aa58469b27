namespace sydania.Web.Controls.Rest.Manage
{
    public partial class AreaManageTemplate
    {
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.Repeater repArea;
    }
}
