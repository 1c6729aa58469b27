public partial class Rest_System_Register
{
    protected System.Web.UI.WebControls.TextBox txtLicense;
    protected System.Web.UI.WebControls.Label lblicense;
}
