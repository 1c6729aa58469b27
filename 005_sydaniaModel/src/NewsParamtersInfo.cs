/*
 * Bundles news query inputs: ClassId, SubClassId, IsPost, NPosition, a Title text and paging
 * values.
 */
namespace sydania.Model
{
    public class NewsParamtersInfo
    {
        /// <summary>
        /// All ints start at 0 and Title at null, so a consumer cannot tell an unset filter from a
        /// 0 value using this class alone.
        /// </summary>
        private int _ClassId;
        private int _SubClassId;
        private int _IsPost;
        private int _NPosition;
        private string _Title;
        private int _PageIndex;
        private int _PageSize;
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public int SubClassId { get { return _SubClassId; } set { _SubClassId = value; } }
        public int IsPost { get { return _IsPost; } set { _IsPost = value; } }
        public int NPosition { get { return _NPosition; } set { _NPosition = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
