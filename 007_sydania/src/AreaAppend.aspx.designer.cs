public partial class adminweb_Building_AreaAppend
{
    protected System.Web.UI.WebControls.DropDownList ddlProvince;
    protected System.Web.UI.WebControls.DropDownList ddlCity;
    protected System.Web.UI.WebControls.DropDownList ddlRegion;
    protected System.Web.UI.WebControls.DropDownList ddlZone;
    protected System.Web.UI.WebControls.TextBox txtLabel;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.RadioButton rdOpen;
    protected Brettle.Web.NeatUpload.InputFile ClassPhoto;
    protected System.Web.UI.WebControls.TextBox txtAddresss;
    protected System.Web.UI.WebControls.RadioButton rdClose;
}
