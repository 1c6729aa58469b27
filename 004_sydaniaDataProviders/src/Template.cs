/*
 * Keeps one site-wide template file name in tbl_restTemplate: GetTemplate reads the first row, and
 * EditTemplate updates every row or inserts one when the table is empty.
 */
using System;
using System.Text;
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    public class Template : ITemplateInfo
    {
        private SqlDataport dp = new SqlDataport();

        public sydania.Model.TemplateInfo GetTemplate()
        {
            try
            {
                StringBuilder sbSql = new StringBuilder("select top 1 * from tbl_restTemplate");
                System.Data.DataRow dr = dp.getRowResult(sbSql.ToString());
                TemplateInfo tempInfo = new TemplateInfo();
                if (dr != null)
                {
                    tempInfo.FileName = dr["filename"].ToString();
                    tempInfo.ID = int.Parse(dr["id"].ToString());
                }
                else
                {
                    // An empty table gives FileName "Default" with ID 0 rather than null.
                    tempInfo.FileName = "Default";
                    tempInfo.ID = 0;
                }
                return tempInfo;
            }
            catch
            {
                // Any exception, including a non-numeric id, returns null, so callers must tell
                // null apart from the "Default" result.
                return null;
            }
        }


        public Boolean EditTemplate(string filename)
        {
            // A null name is stored as an empty string; single quotes are doubled because the name
            // goes inside a quoted SQL literal, so a'b is written as a''b.
            string safeName = (filename ?? "").Replace("'", "''");
            StringBuilder sbSql = new StringBuilder(" \r\n                if exists(select * from tbl_RestTemplate)\r\n                begin\r\n                    update tbl_RestTemplate set [filename] ='" + safeName + "'\r\n                end\r\n                else\r\n                begin\r\n                    insert into tbl_RestTemplate ([filename]) values('" + safeName + "')\r\n                end");
            return dp.ExeSql(sbSql.ToString());
        }
    }
}
