namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestBulletinManage
    {
        protected global::System.Web.UI.WebControls.Label lblRestName;
        protected global::System.Web.UI.WebControls.HiddenField hidRestID;
        protected global::System.Web.UI.WebControls.DropDownList ddlClass;
        protected global::System.Web.UI.WebControls.TextBox tbStartDate;
        protected global::System.Web.UI.WebControls.TextBox tbEndDate;
    }
}
