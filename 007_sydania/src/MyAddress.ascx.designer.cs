public partial class Controls_MyDelivery_MyAddress
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdHistoryUserAddressId;
}
