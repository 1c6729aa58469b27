using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using Ajax;
using sydania.BLL;

public class Rest_System_Ajax_AjaxDataBase : System.Web.UI.Page
{
    protected SystemSQL _systemsqk = new SystemSQL();
    protected void Page_Load(object sender, EventArgs e)
    {
        sydaniaUser du = new sydaniaUser();
        // Both sydaniaUser calls run before any command is dispatched.
        du.checkLogin();
        du.CheckIshopManager();

        string cmd = Request.QueryString["cmd"];
        // An unknown or missing cmd matches no case, so the response stays empty.
        switch (cmd)
        {
            case "Deletefile": Deletefile(); break;
            case "Revertfile": Revertfile(); break;
        }
    }

    /// <summary>
    /// 备份文件的路径：只取文件名，文件总在备份文件夹中
    /// </summary>
    private string BackupFilePath()
    {
        // Hyphens become backslashes and only the text after the last slash or backslash is kept,
        // so "a-b-c.bak" gives "c.bak"; with no separator, LastIndexOfAny returns -1 and the whole
        // name is kept.
        string fileName = Request.QueryString["filePath"].Replace("-", "\\");
        return Path.Combine(Server.MapPath("/App_Data/Backup/"), fileName.Substring(fileName.LastIndexOfAny(new char[] { '\\', '/' }) + 1));
    }

    [AjaxMethod]
    private void Deletefile()
    {
        string filePath = BackupFilePath();
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
            // The client gets "1" after deletion, otherwise the encoded path that was not found.
            Response.Write("1");
        }
        else
        {
            Response.Write(HttpUtility.HtmlEncode(filePath));
        }
    }
    [AjaxMethod]
    private void Revertfile()
    {
        // The file is read in the system default encoding, and a missing file throws here instead
        // of writing "0".
        StreamReader sr = new StreamReader(BackupFilePath(), Encoding.Default);
        StringBuilder strStr = new StringBuilder(sr.ReadToEnd());
        sr.Close();

        // The file text goes to SystemSQL.Revertfile, whose boolean result is written as "1" or
        // "0".
        if (_systemsqk.Revertfile(strStr.ToString()))
        {
            Response.Write("1");
        }
        else
        {
            Response.Write("0");
        }
    }
}
