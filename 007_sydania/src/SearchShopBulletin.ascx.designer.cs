public partial class Controls_MyDelivery_SearchShopBulletin
{
    protected System.Web.UI.WebControls.Label lblRestBulletinClassID;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected System.Web.UI.WebControls.Label lblTitleLimit;
    protected System.Web.UI.WebControls.Label lblNewDays;
    protected System.Web.UI.HtmlControls.HtmlGenericControl ulRestBulletin;
    protected System.Web.UI.WebControls.Label lblMsg;
}
