public partial class Shop_Default
{
    protected System.Web.UI.WebControls.PlaceHolder phDeliverAddress;
    protected System.Web.UI.WebControls.PlaceHolder phDeliverDate;
    protected System.Web.UI.WebControls.PlaceHolder phDeliverMenu;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hdRestId;
}
