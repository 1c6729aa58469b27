/*
 * Holds the search inputs for handbook topics: a title string, a ClassId, and page index and size,
 * all plain fields that read null or 0 until set, with no range check.
 */
namespace sydania.Model
{
    public class HandBookTopicParamsInfo
    {
        private string _BookTitle;
        private int _ClassId;
        private int _PageIndex;
        private int _PageSize;
        public string BookTitle { get { return _BookTitle; } set { _BookTitle = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
