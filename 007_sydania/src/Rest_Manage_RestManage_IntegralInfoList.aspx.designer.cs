public partial class Rest_Manage_RestManage_IntegralInfoList
{
    protected System.Web.UI.WebControls.TextBox tbStartDate;
    protected System.Web.UI.WebControls.TextBox tbEndDate;
}
