/*
 * Carries query inputs for UserRestCollectInfo records: a State and UserId to filter by, and
 * PageIndex with PageSize for paging, all ints reading 0 until set.
 */
namespace sydania.Model
{
    public class UserRestCollectParamsInfo
    {
        private int _State;
        private int _UserId;
        private int _PageIndex;
        private int _PageSize;
        public int State { get { return _State; } set { _State = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
