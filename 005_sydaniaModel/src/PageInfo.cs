/*
 * Paging state passed along with list queries: the page index and size the caller asks for, plus
 * the record and page totals. CalcTotalPage derives TotalPage from TotalCount and PageSize, so set
 * TotalCount before calling it.
 */
using System;
namespace sydania.Model
{
    [Serializable]
    public class PageInfo
    {
        private int _PageIndex;
        private int _PageSize;
        private int _TotalCount;
        private int _TotalPage;
        public PageInfo()
        {
        }
        public PageInfo(int pageIndex, int pageSize)
        {
            _PageIndex = pageIndex;
            _PageSize = pageSize;
        }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
        public int TotalCount { get { return _TotalCount; } set { _TotalCount = value; } }
        public int TotalPage { get { return _TotalPage; } set { _TotalPage = value; } }
        /// <summary>
        /// 按记录总数与每页记录数计算总页数
        /// </summary>
        public void CalcTotalPage()
        {
            // This is ceiling division. 45 records at 20 per page gives (45+19)/20 = 64/20 = 3
            // pages, and 40 records gives 59/20 = 2. A zero or negative PageSize yields 0 instead
            // of dividing by zero.
            if (_PageSize > 0)
                _TotalPage = (_TotalCount + _PageSize - 1) / _PageSize;
            else
                _TotalPage = 0;
        }
    }
}
