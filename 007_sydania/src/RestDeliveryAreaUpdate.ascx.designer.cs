public partial class Controls_Rest_Manage_RestDeliveryAreaUpdate
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidShopId;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divDeliveryArea;
}
