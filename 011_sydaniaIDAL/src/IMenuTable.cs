/*
 * Declares dish data access: add, a single read, and dish lists filtered by restaurant, class,
 * keyword and sort, returned either paged or as a whole table, plus a manage call chosen by a
 * string.
 */
using System;
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for menu dishes.
    /// </summary>
    public interface IMenuTable
    {
        int AddInfo(MenuTableInfo menuTableInfo);
        MenuTableInfo GetInfo(MenuTableInfo menuTableInfo);
        DataTableData GetPageData(int restId, int classId, String keyWord, int sort, int pageSize, int currentPage);
        DataTable GetTable(int restId, int classId, String keyWord, int sort);
        MenuTableList GetList(MenuTableInfo info, int pageIndex, int pageSize);
        /// <summary>
        /// Returns the prices of the dishes matched by the filter object as a float array.
        /// </summary>
        float[] GetPriceList(MenuTableInfo info);
        int Manage(int menuTableId, int userId, String operation);
    }
}
