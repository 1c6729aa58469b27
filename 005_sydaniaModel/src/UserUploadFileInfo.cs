/*
 * Describes one uploaded file: its FileId, owning UserId, Domain and FilePath strings, an int
 * size, the upload time as text, and the NeatUpload InputFile it came from.
 */
using Brettle.Web.NeatUpload;
namespace sydania.Model
{
    public class UserUploadFileInfo
    {
        /// <summary>
        /// FileId starts as the string "0" rather than null, so a new instance reads "0" until an
        /// id is set.
        /// </summary>
        private string _FileId = "0";
        private string _UserId;
        private string _Domain;
        private string _FilePath;
        private int _FileSize;
        private string _UploadTime;
        private InputFile _UploadFile;
        public string FileId { get { return _FileId; } set { _FileId = value; } }
        public string UserId { get { return _UserId; } set { _UserId = value; } }
        public string Domain { get { return _Domain; } set { _Domain = value; } }
        public string FilePath { get { return _FilePath; } set { _FilePath = value; } }
        public int FileSize { get { return _FileSize; } set { _FileSize = value; } }
        public string UploadTime { get { return _UploadTime; } set { _UploadTime = value; } }
        public InputFile UploadFile { get { return _UploadFile; } set { _UploadFile = value; } }
    }
}
