/*
 * Query parameters for a hot-label list: a label id, a sort string, a menu date and paging values.
 * MenuDateTime is a DateTime struct, so when unset it holds DateTime.MinValue instead of null.
 */
using System;
namespace sydania.Model
{
    public class RestHostLabelListParaInfo
    {
        private int _HotLabelId;
        private string _SortStr;
        private DateTime _MenuDateTime;
        private int _PageIndex;
        private int _PageSize;
        public int HotLabelId { get { return _HotLabelId; } set { _HotLabelId = value; } }
        public string SortStr { get { return _SortStr; } set { _SortStr = value; } }
        public DateTime MenuDateTime { get { return _MenuDateTime; } set { _MenuDateTime = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
