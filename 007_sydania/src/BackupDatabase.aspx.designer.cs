public partial class Rest_System_BackupDatabase
{
    protected System.Web.UI.WebControls.Label lberror;
}
