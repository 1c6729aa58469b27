/*
 * Gathers the filters for a log search: user name, real name, log text, purview, and a start and
 * end time, together with paging values.
 */
namespace sydania.Model
{
    public class SystemLogParamInfo
    {
        private string _UserName;
        private string _RealName;
        private string _Log;
        private string _Purview;
        /// <summary>
        /// Statime and Endtime are strings, not DateTime values, so nothing here checks their
        /// format or that the start comes before the end.
        /// </summary>
        private string _Statime;
        private string _Endtime;
        /// <summary>
        /// PageIndex and PageSize default to 0. This class does not say whether the index counts
        /// from 0 or from 1.
        /// </summary>
        private int _PageIndex;
        private int _PageSize;
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string RealName { get { return _RealName; } set { _RealName = value; } }
        public string Log { get { return _Log; } set { _Log = value; } }
        public string Purview { get { return _Purview; } set { _Purview = value; } }
        public string Statime { get { return _Statime; } set { _Statime = value; } }
        public string Endtime { get { return _Endtime; } set { _Endtime = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
