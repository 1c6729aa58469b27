/*
 * Declares menu-class data access: a manager check for a user against a menu class, add, a single
 * read, a table read, and a manage call whose action is chosen by a string.
 */
using System;
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for menu classes.
    /// </summary>
    public interface IMenuClass
    {
        bool IsRestManagerByMenuClassID(int MenuClassID, int userId);
        int AddInfo(MenuClassInfo menuClassInfo);
        MenuClassInfo GetInfo(MenuClassInfo menuClass);
        DataTable GetTable(MenuClassInfo menuClass);
        int Manage(MenuClassInfo menuClass, String operation);
    }
}
