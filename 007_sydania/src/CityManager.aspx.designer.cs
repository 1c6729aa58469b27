public partial class adminweb_CityManager
{
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.DropDownList ProvDropDL;
    protected System.Web.UI.WebControls.TextBox TextName;
}
