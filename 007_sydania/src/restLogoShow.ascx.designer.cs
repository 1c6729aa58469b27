public partial class Controls_Rest_restLogoShow
{
    protected System.Web.UI.WebControls.Label lblID;
    protected System.Web.UI.WebControls.Label restName;
    protected System.Web.UI.WebControls.Image logoImage;
    protected System.Web.UI.WebControls.HyperLink linkRestPage;
    protected System.Web.UI.WebControls.DropDownList ddrLink;
}
