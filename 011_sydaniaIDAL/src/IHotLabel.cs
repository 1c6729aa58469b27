using System.Data;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for hot labels.
    /// </summary>
    public interface IHotLabel
    {
        DataTable GetList();
        bool Append(int ClassId, string Name);
        bool Update(int Id, int ClassId, string Name);
        bool Delete(int Id);
    }
}
