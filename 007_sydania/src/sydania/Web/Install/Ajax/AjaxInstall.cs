/*
 * Handles installer AJAX requests chosen by the "cmd" query value. SqlConTest writes the server
 * settings and runs the five setup scripts, then reports the result. Upgrade reads the stored
 * connection string, checks that the target database exists, and runs the batches of Setup6.txt.
 * Session state is enabled through IRequiresSessionState. Each command writes its result text
 * straight to the response.
 */
using System;
using System.Data;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SqlServer;
using System.Text.RegularExpressions;

using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using sydania.Web.App_Code;

namespace sydania.Web.Install.Ajax
{
    public class AjaxInstall : Page ,System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Helper that stores the server settings and runs the setup scripts for SqlConTest.
        /// </summary>
        SqlConTest contest = new SqlConTest();

        protected void Page_Load(object sender, EventArgs e)
        {
            //操作类型
            string cmd = Request.QueryString["cmd"];
            // Any other or missing cmd writes nothing.
            switch (cmd)
            {
                //AJAX连接测试
                case "SqlConTest":
                    SqlConTest();
                    break;
                //数据库升级
                case "Upgrade":
                    Upgrade();
                    break;
            }
        }

        private void SqlConTest()
        {
            // The server name, login and password come from the query string, with the path of
            // Server.xml as the target.
            contest.SetXmlServer(Request.QueryString["servername"], Request.QueryString["Uid"], Request.QueryString["Pwd"], "", Server.MapPath("/App_Data/Xml/Server.xml"));
            // The five setup scripts are passed in this order to ExecuteMdfLdf.
            string[] srt1 = new string[] {Server.MapPath("/App_Data/SetupSql/Setup1.txt"),
                                          Server.MapPath("/App_Data/SetupSql/Setup2.txt"),
                                          Server.MapPath("/App_Data/SetupSql/Setup3.txt"),
                                          Server.MapPath("/App_Data/SetupSql/Setup4.txt"),
                                          Server.MapPath("/App_Data/SetupSql/Setup5.txt")};
            string DataName = Request.QueryString["DataName"];
            string tempstr = "";
            // On failure, the out parameter tempstr carries the text written back to the client.
            if (contest.ExecuteMdfLdf(Server.MapPath("/App_Data/Xml/Server.xml"), srt1, DataName, Request.QueryString["Email"], Request.QueryString["EPwd"], out tempstr))
            {
                //日志
                try
                {
                    // The notification post is wrapped in a try with an empty catch, so its
                    // failure does not change the install result.
                    string postData = "IP=" + ICZipPress.CompressBase64(Global.IPAddress) + "&serverIP=" + ICZipPress.CompressBase64(HttpContext.Current.Request.ServerVariables["Http_Host"].ToString());
                    MyUrl.PostDataToShop("/API/InstallStat.ashx?cmd=" + ICZipPress.CompressBase64("PostInstal"), postData);
                }
                catch
                { ; }

                // Connection pools are cleared once the setup has succeeded.
                SqlConnection.ClearAllPools();
                Response.Write("成功");
            }
            else
                Response.Write(tempstr);
        }

        private void Upgrade()
        {
            SqlConnection.ClearAllPools();
            DataSet Ds = new DataSet();
            Ds.ReadXml(Server.MapPath("/App_Data/Xml/Server.xml"));
            // The connection string is taken from the first row of the "Server" table in
            // Server.xml.
            SqlConnection connection = new SqlConnection(Ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString());
            // The database name is taken from the fourth ';'-separated part after its '='. In
            // "Data Source=x;User ID=u;Password=p;Initial Catalog=db", words[3] is "Initial
            // Catalog=db", which gives "db".
            string[] words = Ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString().Split(';');

            string Resultstr = "";
            int num = 0;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                connection.Open();
                StringBuilder sqlstr = new StringBuilder();
                sqlstr.AppendLine("use [master] ");
                // The batch switches to master and selects 1 if a database with that name exists,
                // otherwise 0. The name is passed as a parameter.
                sqlstr.Append("if not exists (select name from master..sysdatabases where name=@DataName) ");
                cmd.Parameters.AddWithValue("@DataName", words[3].Split('=')[1]);
                sqlstr.Append("begin select 0 end ");
                sqlstr.Append("else begin select 1 END ");
                cmd.CommandText = sqlstr.ToString();
                // If this step throws, num stays 0. The error message is then followed by the
                // "database does not exist" text.
                num = (int)cmd.ExecuteScalar();
            }
            catch (Exception e)
            {
                Resultstr += e.Message + "<br/>";
            }
            finally
            {
                connection.Close();
            }
            if (num == 1)
            {
                connection = new SqlConnection(Ds.Tables["Server"].Rows[0]["DefaultConnectString"].ToString());
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;
                    connection.Open();
                    // The script is read with Encoding.Default, the system's ANSI code page.
                    System.IO.StreamReader sr = new System.IO.StreamReader(Server.MapPath("/App_Data/SetupSql/Setup6.txt"), System.Text.Encoding.Default);
                    StringBuilder respSb = new StringBuilder(sr.ReadToEnd());
                    sr.Close();
                    ArrayList sqlList = new ArrayList();
                    // Multiline lets ^ and $ match per line, so the split happens on lines that
                    // hold only "go" in any case. ExplicitCapture keeps the unnamed whitespace
                    // groups out of the split result.
                    Regex rx = new Regex(@"^(\s*)go(\s*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
                    sqlList.AddRange(rx.Split(respSb.ToString()));
                    foreach (string sql in sqlList)
                    {
                        cmd.CommandText = sql.Trim();
                        // Blank pieces between separators are skipped rather than executed.
                        if (cmd.CommandText.Length > 0)
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    // The script is deleted only after every batch has run. An exception jumps to
                    // the catch and leaves the file in place.
                    if (System.IO.File.Exists(Server.MapPath("/App_Data/SetupSql/Setup6.txt")))
                    {
                        System.IO.File.Delete(Server.MapPath("/App_Data/SetupSql/Setup6.txt"));
                    }
                }
                catch (Exception e)
                {
                    Resultstr += e.Message + "<br/>";
                }
                finally
                {
                    connection.Close();
                }
            }
            else
            {
                Resultstr += "不存在 名称为\"" + words[3].Split('=')[1] + "\"的数据库!";
            }
            Response.Write(Resultstr);
            SqlConnection.ClearAllPools();
            // Response.End stops further page output after the result text.
            Response.End();
        }
    }
}
