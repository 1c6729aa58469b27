using System.Data;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for shielded IPs.
    /// </summary>
    public interface IShield
    {
        int ShieldIPFind(string IP);
        DataTable ShieldIPGetTable();
        void ShieldIPAdd(string IP);
        void ShieldIPDelete(string IP);
    }
}
