namespace sydania.Web.Controls.Rest
{
    public partial class ShopCommentsManageTemplate
    {
        protected System.Web.UI.WebControls.Label lblMsg;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.Repeater rptComments;
    }
}
