using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the area manager settings.
    /// </summary>
    public interface IAreaManagerSet
    {
        AreaManagerSetList GetList(AreaManagerSetInfo objpram);
        DataTable GetAreanotinManager(AreaManagerSetInfo objpram);
        int AddManagerArea(AreaManagerSetInfo objpram);
        int DelManagerArea(string strid);
        DataTable Getqyjl();
    }
}
