namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestBulletinManageTemplate
    {
        protected System.Web.UI.WebControls.Label lblMsg;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.Repeater dlt;
    }
}
