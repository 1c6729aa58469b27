namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestRecruitmentManage
    {
        protected System.Web.UI.WebControls.Label lblRestName;
        protected System.Web.UI.WebControls.DropDownList ddlClass;
    }
}
