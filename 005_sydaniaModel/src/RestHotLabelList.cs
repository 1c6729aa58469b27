/*
 * Result holder that pairs a raw DataTable, null until set, with a PageInfo created empty.
 */
using System.Data;
namespace sydania.Model
{
    public class RestHotLabelList
    {
        private DataTable _DT;
        private PageInfo _PageInfo = new PageInfo();
        public DataTable DT { get { return _DT; } set { _DT = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
