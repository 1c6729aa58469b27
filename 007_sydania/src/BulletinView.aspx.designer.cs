public partial class Shop_BulletinView
{
    protected System.Web.UI.WebControls.PlaceHolder phBulletinView;
}
