/*
 * Flat record for one premium item that mixes stored fields with query inputs. ID, Name, ClassID
 * and ClassName identify and group it. StartDate, EndDate and PostTime are kept as strings, so no
 * date parsing or range check happens here. Num, ZCount and CanCount are separate integer counts,
 * and nothing ties them together. FilePathID, BigPhotoID, PhotoID and FilePathStr refer to images
 * by id or path. SortStr, PageIndex and PageSize let the same object carry sort and paging choices
 * for a list query alongside the item fields.
 */
namespace sydania.Model
{
    public class PremiumInfo
    {
        private int _ID;
        private string _Name;
        private int _ClassID;
        private string _ClassName;
        private string _StartDate;
        private string _EndDate;
        private int _Num;
        private int _FilePathID;
        private int _BigPhotoID;
        private string _PostTime;
        private string _FilePathStr;
        private string _Note;
        private int _PhotoID;
        private int _ZCount;
        private int _CanCount;
        /// <summary>
        /// Raw sort text; this class does not restrict or check its content.
        /// </summary>
        private string _SortStr;
        private int _PageIndex;
        private int _PageSize;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public string StartDate { get { return _StartDate; } set { _StartDate = value; } }
        public string EndDate { get { return _EndDate; } set { _EndDate = value; } }
        public int Num { get { return _Num; } set { _Num = value; } }
        public int FilePathID { get { return _FilePathID; } set { _FilePathID = value; } }
        public int BigPhotoID { get { return _BigPhotoID; } set { _BigPhotoID = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public string FilePathStr { get { return _FilePathStr; } set { _FilePathStr = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int PhotoID { get { return _PhotoID; } set { _PhotoID = value; } }
        public int ZCount { get { return _ZCount; } set { _ZCount = value; } }
        public int CanCount { get { return _CanCount; } set { _CanCount = value; } }
        public string SortStr { get { return _SortStr; } set { _SortStr = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
