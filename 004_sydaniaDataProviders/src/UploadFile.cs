/*
 * Saves and reads uploaded-file records through stored procedures. A new SqlDataport is created on
 * every call, so no parameters carry over between calls. Any exception from the database call is
 * caught and turned into null. Callers therefore get null both for a missing record and for a
 * failure.
 */
using System.Data;
using sydania.IDAL.admin;
using sydania.Model;
using sydania.Utility;
using System.Data.SqlClient;
using sydania.DataProviders;
namespace sydania.DataProviders
{
    /// <summary>
    /// 文件操作类
    /// </summary>
    public class UploadFile
    {
        private SqlDataport dp;



        /// <summary>
        /// 获取要删除的文件信息
        /// </summary>
        /// <param name="id">需要删除的文件id</param>
        /// <returns>返回文件信息行，否则返回null</returns>
        public DataRow deleteFile(string id)
        {
            dp = new SqlDataport();
            string sp = "[sp_userUploadFile_get]";
            dp.addParamenters("@id", id);
            try
            {
                // The row is returned when present; the null branch and the catch both yield null.
                DataRow dtRow=dp.execSPGetDataRow(sp, dp.getSqlParameters());
                if (dtRow != null)
                {
                    
                    return dtRow;
                }
                
                else
                    return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存文件信息
        /// </summary>
        /// <returns>返回string：执行结果，出错返回null</returns>
        public string saveFileMessage(string fileID,string userID,string filePath,string domain,string contentLength)
        {
            dp=new SqlDataport();
            string sp = "sp_userUploadFile_add";
            dp.addParamenters("@id", fileID);
            dp.addParamenters("@userID", userID);
            dp.addParamenters("@filePath", filePath);
            dp.addParamenters("@domain", domain);
            // The content length is stored as the file size. The procedure's scalar result is
            // returned as text.
            dp.addParamenters("@fileSize", contentLength); 
            try
            {
                int result = dp.execSPScalar(sp, dp.getSqlParameters());
                return result.ToString();
            }
            catch
            {
                return null;
            }
        }
        #region UploadFile 成员

        /// <summary>
        /// Runs the same lookup as deleteFile and returns whatever row execSPGetDataRow yields, or
        /// null if an exception is thrown.
        /// </summary>
        public DataRow getFileRow(string id)
        {
            dp = new SqlDataport();
            string sp = "sp_userUploadFile_get";
            dp.addParamenters("@id", id);
            try
            {
                DataRow result = dp.execSPGetDataRow(sp, dp.getSqlParameters());
                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion
    }
}
