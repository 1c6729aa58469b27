using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for tastes (food modes).
    /// </summary>
    public interface IFoodMode
    {
        DataTable GetTable();
        DataTable GetTable(int restId);
        FoodModeInfo GetInfo(int foodModeId);
        int AddInfo(FoodModeInfo foodMode);
        int Delete(FoodModeInfo foodMode);
    }
}
