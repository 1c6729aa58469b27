public partial class Shop_News
{
    protected System.Web.UI.WebControls.PlaceHolder phNews;
}
