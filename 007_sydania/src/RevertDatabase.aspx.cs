/*
 * Lists the database backups after a login check. On first load it builds a DataSet with one table
 * of file name, full path and creation time for each .txt file in /App_Data/Backup/. The result
 * goes into the protected ds field. On postbacks ds stays an empty DataSet.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using sydania.BLL;

public partial class Rest_System_RevertDatabase : System.Web.UI.Page
{
    protected DataSet ds = new DataSet();
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户权限
        sydaniaUser user = new sydaniaUser();
        user.checkLogin();

        if (!this.Page.IsPostBack)
        {
            ds = this.getDirectories();
        }
    }

    /// <summary>
    /// 获得备份文件夹和其子文件夹
    /// </summary>
    /// <returns></returns>
    private DataSet getDirectories()
    {
        string path = Server.MapPath("/App_Data/Backup/");
        DataSet ds = new DataSet();
        DataTable dt = new DataTable();
        dt.Columns.Add("fileName");
        dt.Columns.Add("filePath");
        dt.Columns.Add("fileDate");
        ds.Tables.Add(dt);
        // Files are returned with full paths, and these paths fill the filePath column.
        string[] files = Directory.GetFiles(path);
        string filenames = "";
        string filecreatetimes = "";
        foreach (string creattime in files)
        {
            if (filenames == ""&&filecreatetimes=="")
            {
                // Names are joined with "-" and creation times with ",", then split back into
                // arrays that are read by the same index i as files.
                filenames = filenames + creattime.Substring(creattime.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                // The creation time is formatted as yyyy-MM-dd HH:mm:ss text, so the fileDate
                // column holds strings.
                filecreatetimes = filecreatetimes + Directory.GetCreationTime(creattime).ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                filenames = filenames + "-" + creattime.Substring(creattime.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                filecreatetimes = filecreatetimes + "," + Directory.GetCreationTime(creattime).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        string[] fileName = filenames.Split('-');
        string[] fileCreatTime = filecreatetimes.Split(',');
        for (int i = 0; i < files.Length; i++)
        {
            // Only names containing ".txt" become rows. Other files in the folder are skipped.
            if(fileName[i].IndexOf(".txt")!=-1)
            {
                DataRow dr = dt.NewRow();
                dr["fileName"] = fileName[i];
                dr["filePath"] = files[i];
                dr["fileDate"] = fileCreatTime[i];
                dt.Rows.Add(dr);
            }
        }
        return ds;

    }
}
