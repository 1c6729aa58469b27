public partial class adminweb_Building_AreaUpPhoto
{
    protected Brettle.Web.NeatUpload.InputFile ClassPhoto;
    protected System.Web.UI.WebControls.Image Image1;
}
