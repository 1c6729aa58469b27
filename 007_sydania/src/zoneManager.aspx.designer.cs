public partial class adminweb_zoneManager
{
    protected System.Web.UI.WebControls.Button BTSave;
    protected System.Web.UI.WebControls.DropDownList CityDropDL;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.DropDownList ProvDropDL;
    protected System.Web.UI.WebControls.DropDownList RegionDropDL;
    protected System.Web.UI.WebControls.TextBox TextName;
}
