/*
 * Declares set-meal data access over several linked record kinds: set-meal classes per restaurant,
 * set-meal tables within classes, configs looked up by restaurant or menu id, content entries tied
 * to configs and content classes, and elements with their own classes. Reads often come in several
 * overloads, keyed by ids or by an info object, and return either a list or paged DataTableData;
 * writes return an int.
 */
using System.Collections.Generic;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for set meals.
    /// </summary>
    public interface ISuiteMenu
    {
        SuiteMenuInfo SuiteMenuGetByRestID(int restID);
        /// <summary>
        /// Class reads by restaurant, class, menu id and deliver time, by an info object, or by
        /// restaurant alone.
        /// </summary>
        IList<SuiteMenuClassInfo> SuiteMenuClassGet(int restID, int classID, int menuID,int deliverTime);
        IList<SuiteMenuClassInfo> SuiteMenuClassGet(SuiteMenuClassInfo info);
        IList<SuiteMenuClassInfo> SuiteMenuClassGet(int restID);
        SuiteMenuClassInfo SuiteMenuClassInfoGet(int ClassID);
        int SuiteMenuClassAdd(SuiteMenuClassInfo smci);
        int SuiteMenuClassUpdate(SuiteMenuClassInfo smci);
        int SuiteMenuClassDelete(SuiteMenuClassInfo smci);
        /// <summary>
        /// SuiteMenuTableManage and SuiteMenuClassManage pick their action with an operation
        /// string, like the manage calls on dishes and menu classes.
        /// </summary>
        int SuiteMenuTableManage(int id, string operation);
        /// <summary>
        /// Table reads: paged by info object or ids, an unpaged list by ids or info object, one
        /// table by menu id, or a list by class id.
        /// </summary>
        DataTableData SuiteMenuTableGet(SuiteMenuTableInfo smtInfo, int pageSize, int page);
        DataTableData SuiteMenuTableGet(int restID, int classID, int menuID, int pageSize, int page);
        IList<SuiteMenuTableInfo> SuiteMenuTableGet(int restID, int classID, int menuID);
        IList<SuiteMenuTableInfo> SuiteMenuTableGet(SuiteMenuTableInfo smtInfo);
        SuiteMenuTableInfo SuiteMenuTableGet(int menuID);
        IList<SuiteMenuTableInfo> SuiteMenuTableGetByClassID(int classID);
        int SuiteMenuTableAdd(SuiteMenuTableInfo smti);
        int SuiteMenuTableUpdate(SuiteMenuTableInfo smti);
        int SuiteMenuTableDelete(SuiteMenuTableInfo smti);
        /// <summary>
        /// Checks a table name from the table info and returns an int, not a bool.
        /// </summary>
        int isTableNameExist(SuiteMenuTableInfo smti);
        /// <summary>
        /// Config reads by config id, info object, restaurant id or menu id;
        /// SuiteMenuConfigDetailGet returns a SuiteMenuConfigDataDetailInfo for one config.
        /// </summary>
        SuiteMenuConfigInfo SuiteMenuConfigGet(int configID);
        IList<SuiteMenuConfigInfo> SuiteMenuConfigGet(SuiteMenuConfigInfo info);
        IList<SuiteMenuConfigInfo> SuiteMenuConfigGetByRestID(int restID);
        IList<SuiteMenuConfigInfo> SuiteMenuConfigGetByMenuID(int menuID);
        int SuiteMenuConfigAdd(SuiteMenuConfigInfo smci);
        int SuiteMenuConfigUpdate(SuiteMenuConfigInfo smci);
        int SuiteMenuConfigDelete(SuiteMenuConfigInfo smci);
        /// <summary>
        /// Content entries are read by info object, by restaurant, menu, config, class and id
        /// together, or by config id alone; only add and delete are declared for them.
        /// </summary>
        IList<SuiteMenuContentInfo> SuiteMenuContentGet(SuiteMenuContentInfo info);
        /// <summary>
        /// Content classes have a full list, a single read by class id, and add, update and delete.
        /// </summary>
        IList<SuiteMenuContentClassInfo> SuiteMenuContentClassGet();
        SuiteMenuContentClassInfo SuiteMenuContentClassGet(int classID);
        int SuiteMenuContentClassAdd(SuiteMenuContentClassInfo smcci);
        int SuiteMenuContentClassUpdate(SuiteMenuContentClassInfo smcci);
        int SuiteMenuContentClassDelete(SuiteMenuContentClassInfo smcci);
        SuiteMenuConfigDataDetailInfo SuiteMenuConfigDetailGet(int configID);
        IList<SuiteMenuContentInfo> SuiteMenuContentGet(int restID, int menuID, int configID,int classID,int ID);
        IList<SuiteMenuContentInfo> SuiteMenuContentGetByConfigID(int configID);
        int SuiteMenuContentAdd(SuiteMenuContentInfo smci);
        int suiteMenuContentDelete(SuiteMenuContentInfo smci);
        /// <summary>
        /// Element reads follow the table reads: paged by ids, a list by ids or by detail info, by
        /// class or by restaurant; SuiteMenuElementDeleteByClassID takes an info object.
        /// </summary>
        DataTableData SuiteMenuElementGet(int restID, int classID, int configID, int elementID,int pageSize, int page);
        IList<SuiteMenuElementInfo> SuiteMenuElementGet(int restID, int classID, int configID, int elementID);
        IList<SuiteMenuElementInfo> SuiteMenuElementGet(SuiteMenuElementDetailInfo info);
        IList<SuiteMenuElementInfo> SuiteMenuElementGetByClassID(int classID);
        IList<SuiteMenuElementInfo> SuiteMenuElementGetByRestID(int restID);
        int SuiteMenuElementAdd(SuiteMenuElementInfo smei);
        int SuiteMenuElementUpdate(SuiteMenuElementInfo smei);
        int SuiteMenuElementDelete(SuiteMenuElementInfo smei);
        int SuiteMenuElementDeleteByClassID(SuiteMenuElementInfo info);
        /// <summary>
        /// Returns a SuiteMenuTableList page and a float price array, the same shape as GetList and
        /// GetPriceList on dishes.
        /// </summary>
        SuiteMenuTableList SuiteMenuTableGetList(SuiteMenuTableInfo info, int pageIndex, int pageSize);
        float[] SuiteMenuTableGetPriceList(SuiteMenuTableInfo info);
        /// <summary>
        /// Element classes have a full list, a single read by id, and add, update and delete.
        /// </summary>
        IList<SuiteMenuElementClassInfo> SuiteMenuElementClassGet();
        SuiteMenuElementClassInfo SuiteMenuElementClassGet(int id);
        int SuiteMenuElementClassAdd(SuiteMenuElementClassInfo smeci);
        int SuiteMenuElementClassUpdate(SuiteMenuElementClassInfo smeci);
        int SuiteMenuElementClassDelete(SuiteMenuElementClassInfo smeci);
        int SuiteMenuClassManage(int classID, string operation);
        /// <summary>
        /// List add and delete both take a SuiteMenuListInfo.
        /// </summary>
        int SuiteMenuListAdd(SuiteMenuListInfo smli);
        int SuiteMenuListDelete(SuiteMenuListInfo smli);
    }
}
