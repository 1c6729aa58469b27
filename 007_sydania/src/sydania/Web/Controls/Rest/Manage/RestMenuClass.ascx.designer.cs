namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestMenuClass
    {
        protected System.Web.UI.WebControls.Label lblRestID;
        protected System.Web.UI.WebControls.DataGrid dataGrid;
        protected System.Web.UI.WebControls.Label lblID;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtRemark;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnSubmit;
    }
}
