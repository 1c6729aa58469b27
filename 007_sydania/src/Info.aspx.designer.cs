public partial class Rest_System_Info
{
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.TextBox txtRecord;
}
