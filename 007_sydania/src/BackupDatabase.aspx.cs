/*
 * Runs the login check on each load; the button calls SystemSQL.WriteFile and shows the resulting
 * file under /App_Data/Backup/.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;

public partial class Rest_System_BackupDatabase : System.Web.UI.Page
{
    private SystemSQL _systemsqk = new SystemSQL();
    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser user = new sydaniaUser();
        user.checkLogin();
    }
    protected void btnBackUp_Click(object sender, EventArgs e)
    {
        string path = _systemsqk.WriteFile();
        // Keeps only the text after the last directory separator of the returned path, so just the
        // file name is shown.
        lberror.Text = "备份成功！备份文件详细地址：/App_Data/Backup/" + path.Substring(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
    }
}
