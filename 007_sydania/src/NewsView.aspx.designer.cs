public partial class Shop_NewsView
{
    protected System.Web.UI.WebControls.PlaceHolder phNewsView;
}
