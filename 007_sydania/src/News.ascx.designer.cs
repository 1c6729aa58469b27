public partial class Template_Default_Controls_ShopManage_News
{
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidTitleLimit;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ulRestBulletin;
    protected System.Web.UI.WebControls.Label lblMsg;
}
