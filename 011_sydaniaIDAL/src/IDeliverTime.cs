using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for delivery times.
    /// </summary>
    public interface IDeliverTime
    {
        DataTable GetTable(int restId);
        DeliverTimeInfo[] GetList(int restId);
    }
}
