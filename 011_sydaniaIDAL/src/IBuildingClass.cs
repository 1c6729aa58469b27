using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for building classes.
    /// </summary>
    public interface IBuildingClass
    {
        DataTable GetTable();
        BuildingClassInfo GetInfo(int buildingClassId);
    }
}
