public partial class adminweb_Building_AreaEdit
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidId;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.TextBox txtLabel;
    protected System.Web.UI.WebControls.TextBox txtAddresss;
    protected System.Web.UI.WebControls.DropDownList ddlRegion;
    protected System.Web.UI.WebControls.DropDownList ddlZone;
}
