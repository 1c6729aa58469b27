public partial class adminweb_ProvinceManager
{
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.TextBox TextName;
}
