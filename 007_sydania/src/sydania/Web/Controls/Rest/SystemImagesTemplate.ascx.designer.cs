namespace sydania.Web.Controls.Rest
{
    public partial class SystemImagesTemplate
    {
        protected PageInfoControl.myPageControl MyPageControl1;
        protected System.Web.UI.WebControls.Label lblTitleLimit;
        protected System.Web.UI.WebControls.DataList dltImg;
    }
}
