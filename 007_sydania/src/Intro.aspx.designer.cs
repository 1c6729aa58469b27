public partial class Shop_Intro
{
    protected System.Web.UI.WebControls.PlaceHolder phIntro;
}
