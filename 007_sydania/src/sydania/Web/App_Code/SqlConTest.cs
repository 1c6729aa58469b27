/*
 * Runs an install step that saves a SQL Server connection string to an XML file and later uses it
 * to fill an existing database with tables and data. SetXmlServer writes a one-row "Server" table
 * holding the server, user and password. isInstall and GetXmlServer read that row back.
 * ExecuteMdfLdf checks through master that the named database exists, runs each setup script
 * against it, resets the user email and password, and finally appends the database to the saved
 * string. The file at MapPath is the shared state, so SetXmlServer has to run before the other
 * methods.
 */
using System;
using System.Data;
using System.Web;
using sydania.Utility;
using sydania.BLL;
using SqlServer;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Data.Sql;

namespace sydania.Web.App_Code
{
/// <summary>
/// SQL数据库连接测试
/// </summary>
/// 
public class SqlConTest
{
    /// <summary>
    /// Set only when a script run in ExecuteMdfLdf fails; it holds that exception message without
    /// the "&lt;br/&gt;" suffix.
    /// </summary>
    public string Error = "";

    public SqlConTest()
    {
    }

    /// <summary>
    /// 根据用户输入创建XML
    /// </summary>
    public void SetXmlServer(string servername, string Uid, string Pwd, string database, string MapPath)
    {
        DataSet ds = new DataSet();
        DataTable dt = new DataTable("Server");
        dt.Columns.Add("DefaultConnectString");

        DataRow dr = dt.NewRow();
        // The saved string has three ';'-separated parts, for example "server=a;User Id=b;pwd=c",
        // and isInstall depends on that count.
        dr["DefaultConnectString"] = "server=" + servername + ";User Id=" + Uid + ";pwd=" + Pwd;
        // Rows.Add receives the column value and builds a new row from it, so dr only carries the
        // value and is not itself attached to dt.
        dt.Rows.Add(dr["DefaultConnectString"]);

        ds.Tables.Add(dt);
        // WriteXml replaces any existing file at MapPath with this single row.
        ds.WriteXml(MapPath);
    }

    /// <summary>
    /// 判断是否已经安装过
    /// </summary>
    /// <returns>true，已经安装，false未安装</returns>
    public bool isInstall(string MapPath)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(MapPath);

        // There is no catch here, so a missing file, table or row throws to the caller.
        string str = ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString();

        // The site counts as installed only when the string has exactly four parts and the fourth
        // contains "database". For example, "server=a;User Id=b;pwd=c;database=d" gives four parts
        // with "database=d" last, so the result is true.
        if (str.Split(';').Length == 4)
        {
            if (ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString().Split(';')[3].Contains("database"))
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }

    /// <summary>
    /// 返回首页
    /// </summary>
    public void returnIndex(string MapPath)
    {
        if (isInstall(MapPath))
            HttpContext.Current.Response.Redirect(@"\Install\Index.aspx");
    }

    /// <summary>
    /// 读取XML服务器信息
    /// </summary>
    /// <returns>[0]=数据库地址;[1]=数据库账号;[2]=数据库密码</returns>
    public string[] GetXmlServer(string MapPath)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(MapPath);
        try
        {
            string tempstr = ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString();
            string[] tempArray = tempstr.Split(';');
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Each part keeps only the text after its last '=', so "User Id=sa" becomes "sa".
                // After install, the array also has a fourth element, the database name.
                tempArray[i] = tempArray[i].Substring(tempArray[i].LastIndexOf('=') + 1);
            }
            return tempArray;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// 验证数据库是否已存在，未存在执行Sql脚本
    /// </summary>
    public bool ExecuteMdfLdf(string MapPath, string[] Setup, string DataBaseName, string Email, string EPwd, out string error)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(MapPath);

        // This connection names no database, so the query below switches to master to check
        // sysdatabases.
        SqlConnection divConn = new SqlConnection(ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString());

        error = "";
        int DataBaseSqlValue = 0;//数据库存在检测SQL语句
        try
        {
            SqlCommand divCmd = new SqlCommand();
            divCmd.Connection = divConn;
            divConn.Open();

            StringBuilder strSb = new StringBuilder();
            strSb.AppendLine("use [master] ");
            strSb.Append("if not exists (select name from master..sysdatabases where name=@DataBaseName) ");
            strSb.Append("begin select 0 end ");
            strSb.Append("else begin select 1 END ");

            divCmd.CommandText = strSb.ToString();
            divCmd.Parameters.AddWithValue("@DataBaseName", DataBaseName ?? string.Empty);
            // The batch selects 0 or 1 as an int. If the open or the query fails, the method
            // returns false with the message in error.
            DataBaseSqlValue = (int)divCmd.ExecuteScalar();
        }
        catch (Exception ex)
        {
            error += ex.Message + "<br/>";
            return false;
        }
        finally
        {
            divConn.Close();
        }

        if (DataBaseSqlValue == 1)
        {
            // The connection now targets the database that was found, which is where the scripts
            // run.
            divConn = new SqlConnection(ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString() + ";database=" + DataBaseName);

            mySecurity m = new mySecurity();
            try
            {
                SqlCommand divCmd = new SqlCommand();
                divCmd.Connection = divConn;
                divConn.Open();

                sydania.BLL.SystemSQL SS = new sydania.BLL.SystemSQL();
                foreach (string asql in Setup)
                {
                    // Script files are decoded with the system default encoding.
                    StreamReader sr = new StreamReader(asql, Encoding.Default);
                    //将文件系统文件解码到内存
                    StringBuilder sb = new StringBuilder(sr.ReadToEnd());//向StringBuilder里面存放文件信息.
                    sr.Close();//关闭文件,释放资源.
                    ArrayList SQLArr = new ArrayList();
                    // Splits each script on lines that hold only "go", ignoring case and
                    // surrounding whitespace, so every batch runs as its own command. Blank
                    // batches are skipped below.
                    Regex re = new Regex(@"^(\s*)go(\s*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline
                        | RegexOptions.Compiled | RegexOptions.ExplicitCapture);
                    SQLArr.AddRange(re.Split(sb.ToString()));
                    foreach (string strsql in SQLArr)
                    {
                        divCmd.CommandText = strsql.Trim();
                        if (divCmd.CommandText.Length > 0)
                        {
                            divCmd.ExecuteNonQuery();
                        }
                    }
                }

                //替换管理员邮箱和密码
                string strSql = "UPDATE tbl_user SET [email] = @email,[password] = @password";
                divCmd.CommandText = strSql;
                // The scripts ran without parameters, so the UPDATE's parameters are the only ones
                // on this command.
                divCmd.Parameters.AddWithValue("@email", Email ?? string.Empty);
                // The UPDATE has no WHERE clause, so every row of tbl_user gets this email and the
                // md5 value of EPwd.
                divCmd.Parameters.AddWithValue("@password", m.md5(EPwd));
                divCmd.ExecuteNonQuery();

                // The database is written to the config only now, so a failed setup leaves the
                // site uninstalled.
                ds.Tables["Server"].Rows[0]["DefaultConnectString"] = ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString() + ";database=" + DataBaseName;
                ds.WriteXml(MapPath);
                return true;
            }
            catch (Exception ex)
            {
                // If a batch fails partway, the earlier batches stay applied while the XML file
                // stays unchanged.
                Error = ex.Message;
                error += ex.Message + "<br/>";
                return false;
            }
            finally
            {
                divConn.Close();
            }
        }
        else
        {
            // The database must already exist; this method only fills it.
            error = "不存在 名称为\"" + DataBaseName + "\"的数据库!";
            return false;
        }
    }
}
}
