public partial class private_UserIntegralExchangeTemplate
{
    protected System.Web.UI.WebControls.Label lblGiftClass;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdMyGift;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.Repeater rep;
    protected System.Web.UI.WebControls.Label lblMsg;
}
