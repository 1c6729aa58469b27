using System.Data;
namespace sydania.Model
{
    /// <summary>
    /// One page of rows and the row count of the whole result.
    /// </summary>
    public class DataTableData
    {
        private DataTable _Data;
        private int _RecordCount;
        public DataTable Data { get { return _Data; } set { _Data = value; } }
        public int RecordCount { get { return _RecordCount; } set { _RecordCount = value; } }
    }
}
