public partial class Controls_MyDelivery_AreaSelector
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdHistoryAreaId;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdHistoryAreaName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdHistoryAreaAddress;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdHistoryAreaPhotoId;
}
