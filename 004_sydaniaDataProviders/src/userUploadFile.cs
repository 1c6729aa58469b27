/*
 * Records uploaded files and looks them up or deletes them through the sp_userUploadFile_*
 * procedures on one shared SqlDataport. GetFilePath runs the get procedure as command text with
 * the id written into it, while GetInfo calls the same procedure with @id as a parameter. Upload
 * returns the procedure's scalar as a string, and DeleteFile acts only on a positive numeric id.
 */
using System;
using System.Data;
using sydania.IDAL;
using sydania.Model;


namespace sydania.DataProviders
{
    /// <summary>
    /// 用户上传文件
    /// </summary>
    public class UserUploadFile : IUserUploadFile
    {
        private SqlDataport dp = new SqlDataport();
        private string sp = "";

        public string GetFilePath(long fileId)
        {
            // Builds command text such as "sp_userUploadFile_get 42" and reads filePath from the
            // first row; an unknown id returns an empty string.
            sp = "sp_userUploadFile_get " + fileId.ToString() + "";
            DataRow dr = dp.getRowResult(sp);
            string retValue = "";
            if (dr != null)
            {
                retValue = dr["filePath"].ToString();
            }
            return retValue;
        }
        public sydania.Model.UserUploadFileInfo GetInfo(string fileId)
        {
            sp = "sp_userUploadFile_get";
            dp.addParamenters("@id", fileId);
            DataRow dr = dp.execSPGetDataRow(sp);
            UserUploadFileInfo retValue = new UserUploadFileInfo();
            // With no row found the method returns an empty object rather than null, so callers
            // must check its fields.
            if (dr != null)
            {
                retValue.Domain = dr["domain"].ToString();
                retValue.FileId = dr["id"].ToString();
                retValue.FilePath = dr["filePath"].ToString();
                // fileSize must hold a whole number; a NULL or non-numeric value makes int.Parse
                // throw.
                retValue.FileSize = int.Parse(dr["fileSize"].ToString());
                retValue.UploadTime = dr["uploadTime"].ToString();
                retValue.UserId = dr["userId"].ToString();
            }
            return retValue;

        }
        public string Upload(UserUploadFileInfo userUploadFileInfo)
        {
            // This local sp hides the field of the same name, so the field keeps whatever an
            // earlier call set.
            string sp = "sp_userUploadFile_add";
            // Single quotes in FileId are doubled before sending, so an id a'b reaches the
            // procedure as a''b.
            dp.addParamenters("@id", userUploadFileInfo.FileId.Replace("'", "''"));
            dp.addParamenters("@userID", userUploadFileInfo.UserId.ToString());
            dp.addParamenters("@filePath", userUploadFileInfo.FilePath);
            dp.addParamenters("@domain", userUploadFileInfo.Domain);
            dp.addParamenters("@fileSize", userUploadFileInfo.FileSize);

            // Any exception from the procedure call makes Upload return "0" instead of throwing;
            // otherwise the scalar is returned as text.
            try
            {
                int no = dp.execSPScalar(sp, dp.getSqlParameters());
                return no.ToString();
            }
            catch
            {
                return "0";
            }
        }
        public void DeleteFile(UserUploadFileInfo userUploadFileInfo)
        {
            // FileId must be an integer string, or int.Parse throws FormatException; an id of 0 or
            // below skips the delete.
            if (int.Parse(userUploadFileInfo.FileId) > 0)
            {
                string sp = "[sp_userUploadFile_delete]";
                dp.addParamenters("@id", userUploadFileInfo.FileId);
                dp.execSP(sp);
            }
        }
    }
}
