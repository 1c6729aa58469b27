/*
 * Wraps the ISystemSQL data layer for database dumps, restores and a scheduled reset job.
 * WriteFile reads the table list, opens a reader per table through GetTableData and turns every
 * row into a SQL insert, appending one script block per non-empty table to a timestamped text
 * file. Revertfile passes its text to the data layer, and RestManager runs the reset, catches any
 * exception and, when enabled in configuration, logs the outcome to a text file.
 */
using System;
using System.Data;
using SqlServer;
using sydania.Model;
using sydania.DALFactory;
using sydania.IDAL;
using System.IO;
using System.Text;
using sydania.Utility;
using sydania.DataProviders;

namespace sydania.BLL
{
    /// <summary>
    /// 数据库信息处理
    /// 时间: 2007-05-17
    /// </summary>
    public class SystemSQL
    {
        private readonly ISystemSQL dal = DataAccess.CreateSystemSQL();

        public DataSet GetSQLTableName()
        { return dal.GetSQLTableName(); }

        public string WriteFile()
        {
            DataSet data = GetSQLTableName();
            // One file per call, named by the local time to the second in yyyyMMddHHmmss form; two
            // calls in the same second share a file because all writes append.
            string fileName = System.Web.HttpContext.Current.Server.MapPath("/App_Data/Backup/") + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
            // Table names come from the name column of the data set's first table.
            foreach (DataRow da in data.Tables[0].Rows)
            {
                using (SqlDataReader reda = GetTableData(da["name"].ToString()))
                {
                    // Tables with no rows get no block at all, not even the delete, and if no
                    // table has rows the file is never created though its path is still returned.
                    if (reda.HasRows)
                    {
                        StringBuilder sb = new StringBuilder("delete from " + da["name"].ToString());
                        sb.Append(Environment.NewLine);


                        // This one table is written without the identity-insert toggle on either
                        // side.
                        if (da["name"].ToString() != "tbl_fullPyDict")
                        {
                            sb.Append("SET IDENTITY_INSERT [" + da["name"].ToString() + "] ON");
                        }

                        sb.Append(Environment.NewLine);
                        while (reda.Read())
                        {

                            string fieldname = "";
                            string fielddate = "";
                            // Builds the column list and the value list side by side, one entry
                            // per field, each followed by a comma.
                            for (int i = 0; i < reda.FieldCount; i++)
                            {
                                fieldname += "[" + reda.GetName(i) + "],";
                                if (reda[i] is DBNull)
                                {
                                    fielddate += "NULL,";
                                    continue;
                                }
                                // Only Int32 and Int64 values go out unquoted; every other type,
                                // decimals and dates included, is written as its ToString text in
                                // single quotes with inner quotes doubled. For Id 3, Name O'Neil
                                // and a null Note the line is insert into [T]([Id],[Name],[Note])
                                // VALUES(3,'O''Neil',NULL).
                                switch (reda.GetFieldType(i).ToString())
                                {
                                    case "System.Int32":
                                    case "System.Int64":
                                        fielddate += reda[i].ToString() + ",";
                                        break;
                                    default:
                                        fielddate += "'" + reda[i].ToString().Replace("'", "''") + "',";
                                        break;
                                }

                            }
                            // Drops the final comma from both lists.
                            if (fieldname.Length > 0 && fielddate.Length > 0)
                            {
                                fieldname = fieldname.Substring(0, fieldname.Length - 1);
                                fielddate = fielddate.Substring(0, fielddate.Length - 1);
                            }
                            sb.Append("insert into [" + da["name"].ToString() + "](" + fieldname + ") VALUES(" + fielddate + ")");
                            sb.Append(Environment.NewLine);
                        }

                        if (da["name"].ToString() != "tbl_fullPyDict")
                        {
                            sb.Append("SET IDENTITY_INSERT [" + da["name"].ToString() + "] OFF");
                        }

                        sb.Append(Environment.NewLine);
                        // Each table's block is appended in UTF-8 only after that table is fully
                        // read, so the file grows table by table.
                        if (!File.Exists(fileName))
                        {
                            FileStream f1 = File.Create(fileName);
                            f1.Close();
                        }
                        StreamWriter sw = new StreamWriter(fileName, true, System.Text.Encoding.UTF8);
                        sw.WriteLine(sb.ToString());
                        sw.Close();
                        sw.Dispose();
                        reda.Dispose();
                        reda.Close();
                    }
                }
            }
            return fileName;
        }

        public SqlDataReader GetTableData(string TableName)
        { return dal.GetTableData(TableName); }

        /// <summary>
        /// 时间: 2009-9-13
        /// </summary>
        /// <param name="filedata"></param>
        /// <returns></returns>
        public Boolean Revertfile(string filedata)
        {
            return dal.Revertfile(filedata);
        }


        /// <summary>
        /// 时间: 2010-5-13
        /// 重置菜馆点评模块
        /// </summary>
        public void RestManager()
        {
            // Stays empty when the reset succeeds, so a successful run still logs a line with a
            // blank message.
            string errorMessage = "";
            try
            {
                dal.RestManager();
            }
            catch (Exception x)
            {
                errorMessage = x.Message + x.StackTrace;
            }
            // The exception is never rethrown; it is only recorded here, and only when the setting
            // is exactly the lowercase string true.
            if (System.Configuration.ConfigurationManager.AppSettings.Get("IsSchedulerJobLog") == "true")
            {
                MapPathHelper m = new MapPathHelper();
                string fileName = m.MapPath("/SchedulerJobLog.txt");
                if (!File.Exists(fileName))
                {
                    StreamWriter f1 = File.CreateText(fileName);
                    f1.Close();
                }
                StreamWriter strW = new StreamWriter(fileName, true, System.Text.Encoding.Default);
                string strTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 执行一次";
                strW.Write("\r\n" + strTime + "\r\n" + errorMessage + "\r\n");
                strW.Close();

                errorCatchLog.Record(errorMessage, "RestManager");
            }
        }


    }
}
