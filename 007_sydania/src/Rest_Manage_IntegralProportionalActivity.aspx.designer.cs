public partial class Rest_Manage_IntegralProportionalActivity
{
    protected System.Web.UI.WebControls.TextBox txtAcName;
    protected System.Web.UI.WebControls.TextBox txtActivityIntegral;
    protected System.Web.UI.WebControls.TextBox txtActivityRate;
    protected System.Web.UI.WebControls.TextBox txtEndTime;
    protected System.Web.UI.WebControls.TextBox txtStartTime;
    protected System.Web.UI.WebControls.Button btnActivityAdd;
}
