using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurant map positions.
    /// </summary>
    public interface IRestMap
    {
        int AddInfo(RestMapInfo myInfo);
        RestMapInfo GetInfo(int restID);
        DataTable GetInfoTable(int restID);
    }
}
