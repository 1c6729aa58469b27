/*
 * Saves a posted NeatUpload file under the UploadPath directory with a generated time-based name
 * and optionally applies one of two addMark routines chosen by Mark. It then records the upload
 * through the IUserUploadFile data layer and returns the record id as text. A second Upload
 * overload also writes one resized copy per requested size and records those copies in place of
 * the original. CheckFileExt validates an extension against a pipe-separated list, and DeleteFile
 * removes a recorded file from disk. UploadPath and Mark must be set on the control before Upload
 * runs, since both are read there.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.DALFactory;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
using System.Collections.Generic;


namespace sydania.BLL
{
    public class UserUploadFile : System.Web.UI.UserControl
    {
        /// <summary>
        /// Used both as the MapPath input for the physical target and as the prefix of the stored
        /// FilePath.
        /// </summary>
        private string uploadPath;
        /// <summary>
        /// 1 or 2 selects an addMark routine in Upload; any other value, including the default 0,
        /// skips both.
        /// </summary>
        private int mark;

        public string UploadPath
        {
            get { return uploadPath; }
            set { uploadPath = value; }
        }
        public int Mark
        {
            get { return mark; }
            set { mark = value; }
        }


        /// <summary>
        /// Static, so one data-access object is shared by every instance.
        /// </summary>
        private static readonly IUserUploadFile dal = DataAccess.CreateUserUploadFile();

        //检测文件扩展名是否合规
        public bool CheckFileExt(Brettle.Web.NeatUpload.InputFile uploadfile, string allowFileExts)
        {
            bool result = false;
            if (uploadfile.HasFile)
            {
                // A control with no posted file returns false without inspecting the name.
                result = CheckFileExt(uploadfile.FileName, allowFileExts);
            }

            return result;
        }



        public bool CheckFileExt(string fileName, string allowFileExts)
        {
            bool result = false;

            // A dot is required somewhere in the name, and a name without one is rejected; a null
            // fileName throws.
            if (fileName.Length > 0 && fileName.LastIndexOf(".") >= 0)
            {
                // The extension is the text after the last dot, so archive.tar.gz yields gz.
                string fileType = fileName.Substring(fileName.LastIndexOf(".") + 1);
                string[] arrFileExt = allowFileExts.Split('|');

                for (int i = 0; i < arrFileExt.GetLongLength(0); i++)
                {
                    // The match is case-insensitive: with allowFileExts jpg|gif, photo.JPG passes
                    // and photo.png fails. A trailing dot gives an empty extension, which matches
                    // only an empty entry such as the one in jpg||gif.
                    if (fileType.ToLower() == arrFileExt[i].ToLower())
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// 上传文件入库
        /// </summary>
        /// <param name="userUploadFileInfo"></param>
        /// <returns></returns>
        public string Upload(UserUploadFileInfo userUploadFileInfo)
        {
            // Returns the string 0 when nothing was posted, before any disk or database work.
            if (!userUploadFileInfo.UploadFile.HasFile)
                return "0";
            //获取文件的扩展名
            string fileName = userUploadFileInfo.UploadFile.FileName;
            // No extension check happens here. For a name with no dot, LastIndexOf returns -1, so
            // the whole file name becomes the extension.
            string fileType = fileName.Substring(fileName.LastIndexOf(".") + 1);
            //生成目录的物理路径
            string dirPath = HttpContext.Current.Server.MapPath(UploadPath);
            string realFileNamePath = GetFileNameByDateTime(fileType);
            // The same generated name is joined with a forward slash for the stored virtual path
            // and with a backslash for the physical path.
            string folderTmp = "/" + realFileNamePath;
            realFileNamePath = "\\" + realFileNamePath;
            // Overwrite replaces any existing file that has the same generated name.
            userUploadFileInfo.UploadFile.MoveTo(dirPath + realFileNamePath, Brettle.Web.NeatUpload.MoveToOptions.Overwrite);
            //加水印
            addMark AM = new addMark();
            // Mark 1 calls addWord and Mark 2 calls addWordD, each with the directory path.
            if (Mark == 1)
            { AM.addWord(dirPath); }
            else if (Mark == 2)
            { AM.addWordD(dirPath); }
            // Domain comes from the request's Host header.
            userUploadFileInfo.Domain = HttpContext.Current.Request.ServerVariables["http_host"];
            userUploadFileInfo.FilePath = uploadPath + folderTmp;
            // Convert.ToInt32 throws OverflowException for a length above Int32.MaxValue.
            userUploadFileInfo.FileSize = Convert.ToInt32(userUploadFileInfo.UploadFile.ContentLength);
            string fileId = dal.Upload(userUploadFileInfo);
            return fileId.ToString();

        }

        /// <summary>
        /// 上传多个图片文件同一时期不同尺寸
        /// </summary>
        /// <param name="userUploadFileInfo">指定上传参数</param>
        /// <param name="uploadImageList">上传图片集合参数</param>
        /// <returns></returns>
        public string Upload(UserUploadFileInfo userUploadFileInfo, List<UploadImage> uploadImageList)
        {
            if (!userUploadFileInfo.UploadFile.HasFile)
                return "0";
            //获取文件的扩展名
            string fileName = userUploadFileInfo.UploadFile.FileName;
            string fileType = fileName.Substring(fileName.LastIndexOf(".") + 1);
            //生成目录的物理路径
            string dirPath = HttpContext.Current.Server.MapPath(UploadPath);
            string realFileNamePath = GetFileNameByDateTime(fileType);
            string folderTmp = "/" + realFileNamePath;
            realFileNamePath = "\\" + realFileNamePath;
            userUploadFileInfo.UploadFile.MoveTo(dirPath + realFileNamePath, Brettle.Web.NeatUpload.MoveToOptions.Overwrite);
            //加水印
            addMark AM = new addMark();
            if (Mark == 1)
            { AM.addWord(dirPath); }
            else if (Mark == 2)
            { AM.addWordD(dirPath); }
            //缩略新增尺寸类型
            string databaseID = "";
            // One copy is made per requested size; the original is saved to disk but not recorded
            // in the database by this overload.
            for (int i = 0; i < uploadImageList.Count; i++)
            {
                // The index is inserted before the extension: for a generated name a.jpg the
                // copies are a_0.jpg, a_1.jpg and so on. The dot position taken from
                // realFileNamePath also fits folderTmp, because both start with a one-character
                // separator.
                string imageFilePath = dirPath + realFileNamePath.Insert(realFileNamePath.LastIndexOf('.'), "_" + i.ToString());
                string folder = folderTmp.Insert(realFileNamePath.LastIndexOf('.'), "_" + i.ToString());
                string message = "图片错误";
                // Only copies for which MakeThumbnail returns true are recorded; message is not
                // used afterwards.
                if (MyImage2.MakeThumbnail(dirPath + realFileNamePath, imageFilePath, uploadImageList[i].Width, uploadImageList[i].Height, out message))
                {
                    userUploadFileInfo.Domain = HttpContext.Current.Request.ServerVariables["http_host"];
                    userUploadFileInfo.FilePath = uploadPath + "/" + folder;
                    userUploadFileInfo.FileSize = Convert.ToInt32(userUploadFileInfo.UploadFile.ContentLength);
                    // The same info object is reused, so FilePath is overwritten before each
                    // data-layer call.
                    databaseID += dal.Upload(userUploadFileInfo) + ",";
                }
            }
            // Ids are joined with a trailing comma, for example 12,13,; an empty list or
            // all-failed copies give an empty string.
            return databaseID;
        }


        /// <summary>
        /// 获取按时间排列的文件名
        /// </summary>
        /// <param name="ext">文件扩展名</param>
        /// <returns></returns>
        private string GetFileNameByDateTime(string ext)
        {
            DateTime d = DateTime.Now;
            Random r = new Random(DateTime.Now.Millisecond);
            // The name is the time stamp, then a non-negative random integer, then the extension.
            // The hh pattern is a 12-hour clock, so 02:05:09 and 14:05:09 give the same time
            // digits. Random is seeded with the current millisecond, so two calls within the same
            // millisecond get the same number.
            string result = DateTime.Now.ToString("yyyyMMddhhmmss") + r.Next().ToString() + "." + ext;
            return result;
        }


        /// <summary>
        /// 获取上传文件大小
        /// </summary>
        /// <param name="uploadfile"></param>
        /// <returns></returns>
        public long GetFileSize(Brettle.Web.NeatUpload.InputFile uploadfile)
        {
            long result = 0;
            // Returns 0 when no file was posted.
            if (uploadfile.HasFile)
                result = uploadfile.ContentLength;

            return result;
        }

        /// <summary>
        /// 根据FileId删除文件
        /// </summary>
        /// <param name="fileId">文件ID</param>
        /// <returns></returns>
        public bool DeleteFile(int fileId)
        {
            bool result = false;
            // Any exception, such as a missing record or a failed path mapping, is swallowed, and
            // the method returns false.
            try
            {
                // Non-positive ids return false without a lookup.
                if (fileId > 0)
                {
                    UserUploadFileInfo userUploadeFileInfo = new UserUploadFileInfo();
                    userUploadeFileInfo = dal.GetInfo(fileId.ToString());
                    // The stored virtual FilePath is mapped back to a physical path.
                    string path = HttpContext.Current.Server.MapPath(userUploadeFileInfo.FilePath);
                    if (System.IO.File.Exists(path))
                    {
                        // Only the disk file is removed; no data-layer call deletes the record
                        // here. The method returns true only after an existing file was deleted.
                        System.IO.File.Delete(path);
                        result = true;
                    }
                }
            }
            catch { }
            return result;
        }


    }
}
