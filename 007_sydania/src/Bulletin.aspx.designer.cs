public partial class Shop_Bulletin
{
    protected System.Web.UI.WebControls.PlaceHolder phBulletinClass;
}
