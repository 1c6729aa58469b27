using System.Data;
using SqlServer;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for database backup and restore.
    /// </summary>
    public interface ISystemSQL
    {
        DataSet GetSQLTableName();
        SqlDataReader GetTableData(string TableName);
        bool Revertfile(string filedata);
        void RestManager();
    }
}
