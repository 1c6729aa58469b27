namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestNewsManage
    {
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.WebControls.DropDownList ddlClass;
    }
}
