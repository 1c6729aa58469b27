/*
 * Links a main restaurant to a sub restaurant and records the UserID involved. It also carries
 * Limit and paging values for use as query input.
 */
namespace sydania.Model
{
    public class ChainRelationInfo
    {
        private int _MainRestID;
        private int _SubRestID;
        private int _UserID;
        /// <summary>
        /// Limit, PageIndex and PageSize all default to 0 until set.
        /// </summary>
        private int _Limit;
        private int _PageIndex;
        private int _PageSize;
        public int MainRestID { get { return _MainRestID; } set { _MainRestID = value; } }
        public int SubRestID { get { return _SubRestID; } set { _SubRestID = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int Limit { get { return _Limit; } set { _Limit = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
