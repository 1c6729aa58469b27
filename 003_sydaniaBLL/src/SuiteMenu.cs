/*
 * Business layer for restaurant suite menus: menu classes, menu tables, suite configurations,
 * suite contents, content classes, element classes and elements. Most methods pass their arguments
 * straight to the shared static `dal` data access object. Many lookups return an empty object or
 * list for a non-positive ID instead of querying. `SuiteMenuInfoGet` loads a restaurant's whole
 * menu as one `SuiteMenuInfo` aggregate, served from `MyCache` when present. The overloads that
 * take that aggregate filter its lists in memory, so callers usually fetch it first and then pass
 * it in. Adds, updates and deletes of classes, tables, configs, contents and elements first check
 * through `dal2.IsManager` that the current user manages the object's `RestID`, and return -10
 * when that check fails.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.SqlClient;
using sydania.Model;
using sydania.IDAL;
using sydania.Utility;

namespace sydania.BLL
{
    public class SuiteMenu
    {
        /// <summary>
        /// Created once by the factory when the type initialises and shared by every `SuiteMenu`
        /// instance, so every method here goes through the same data access object.
        /// </summary>
        private static readonly sydania.IDAL.ISuiteMenu dal = sydania.DALFactory.DataAccess.CreateSuiteMenu();
        /// <summary>
        /// Shared `Rest` instance, used in this class only to call `IsManager` before write
        /// operations.
        /// </summary>
        private static readonly Rest dal2 = new Rest();
        /// <summary>
        /// Each `SuiteMenu` holds its own `sydaniaUser`; its `getUserID()` supplies the user ID
        /// that every manager check compares against the restaurant.
        /// </summary>
        private sydaniaUser du = new sydaniaUser();

        #region "SuiteMenu"
        /// <summary>
        /// 构造函数
        /// </summary>
        public SuiteMenu()
        {
        }

        /// <summary>
        /// 获取菜单所有信息
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>csui</returns>
        public sydania.Model.SuiteMenuInfo SuiteMenuInfoGet(int restID)
        {
            // A non-positive restaurant ID returns an empty aggregate at once, without reading the
            // cache or the database.
            if (restID<=0) return new sydania.Model.SuiteMenuInfo();

            string key = "";
            // The key is per restaurant, e.g. restID 12 gives "SuiteMenu_12", so each restaurant's
            // aggregate is cached separately.
            key = "SuiteMenu_" + restID.ToString();
            // This new instance is replaced by the cache read on the next line; it only gives
            // `obj` an initial value.
            sydania.Model.SuiteMenuInfo obj = new sydania.Model.SuiteMenuInfo();
            //从Cache中读取csui
            obj = (sydania.Model.SuiteMenuInfo)sydania.Utility.MyCache.Get(key);
            // On a cache hit the cached aggregate is returned directly, skipping the database.
            if (obj != null)
            {
                return obj;
            }
            //从数据库中读制csui
            obj = dal.SuiteMenuGetByRestID(restID);
            // Only results with a positive `RestID` are cached, so a lookup that found no
            // restaurant is retried against the database on every call. None of the write methods
            // in this class touch this cache key, so a cached aggregate can still be returned
            // after an edit until its very short expiration passes.
            if (obj.RestID > 0) sydania.Utility.MyCache.Insert(key, obj, sydania.Utility.Caching.CachingExpiration.VeryShort);
            return obj;
        }

        #endregion

        /// <summary>
        /// 获取指定餐厅所有的菜单类信息
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>smcc</returns>
        public IList<sydania.Model.SuiteMenuClassInfo> SuiteMenuClassGet(int restID)
        {
            // Guards non-positive IDs with an empty list, so callers can iterate the result
            // without a null check.
            if (restID <= 0) return new List<SuiteMenuClassInfo>();
            return dal.SuiteMenuClassGet(restID);
        }
        /// <summary>
        /// 获取符合条件的菜单类信息  edit
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="classID">菜单类ID</param>
        /// <param name="menuID">菜单ID</param>
        /// <param name="deliverTime">送餐时长</param>
        /// <returns>IList<sydania.Model.SuiteMenuClassInfo></returns>
        public IList<sydania.Model.SuiteMenuClassInfo> SuiteMenuClassGet(int restID, int classID, int menuID, int deliverTime)
        {
            // No ID guard here; all four filters go to the data layer unchanged, and it decides
            // how zero or negative values are treated.
            return dal.SuiteMenuClassGet(restID,classID,menuID,deliverTime);
        }

        /// <summary>
        /// 获取符合条件的菜单类信息
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="classID">菜单类ID</param>
        /// <param name="menuID">菜单ID</param>
        /// <returns>smcci</returns>
        public IList<sydania.Model.SuiteMenuClassInfo> SuiteMenuClassGet(int restID, int classID, int menuID)
        {
            // Same query as the four-argument overload with `deliverTime` fixed at 0; what 0 means
            // is decided by the data layer.
            return dal.SuiteMenuClassGet(restID, classID, menuID, 0);
        }
        public IList<sydania.Model.SuiteMenuClassInfo> SuiteMenuClassGet(sydania.Model.SuiteMenuClassInfo info)
        {
            // The filter values come from the fields of the passed object; no guard is applied.
            return dal.SuiteMenuClassGet(info);
        }

        /// <summary>
        /// 从csui获取模式类
        /// </summary>
        /// <param name="obj">csui</param>
        /// <param name="classID">类ID</param>
        /// <returns>smtc</returns>
        public sydania.Model.SuiteMenuClassInfo SuiteMenuClassInfoGet(sydania.Model.SuiteMenuInfo obj, int classID)
        {
            // Searches the aggregate's `SuiteMenuClass` list in memory, not the database. It
            // returns the first entry whose `ID` equals `classID`. Example: classID 5 with entries
            // of ID 3, 5 and 7 returns the second entry. `obj` and its list must be non-null, or
            // the loop throws.
            if (classID > 0)
            {
                for (int i = 0; i < obj.SuiteMenuClass.Count; i++)
                    if (classID == obj.SuiteMenuClass[i].ID) return obj.SuiteMenuClass[i];
            }
            // When `classID` is not positive or has no match, a fresh empty object is returned
            // instead of null.
            return new sydania.Model.SuiteMenuClassInfo();
        }
        /// <summary>
        /// 从数据库中获取模式类
        /// </summary>
        /// <param name="classID">类ID</param>
        /// <returns>模式类</returns>
        public sydania.Model.SuiteMenuClassInfo SuiteMenuClassInfoGet(int classID)
        {
            // A non-positive class ID returns an empty object rather than querying.
            if (classID <= 0) return new sydania.Model.SuiteMenuClassInfo();
            return dal.SuiteMenuClassInfoGet(classID);
        }


        /// <summary>
        /// 更新菜单类
        /// </summary>
        /// <param name="smci">smtc</param>
        /// <returns>int</returns>
        public int SuiteMenuClassUpdate(sydania.Model.SuiteMenuClassInfo smci)
        {
            // Write pattern used throughout this class: the DAL update runs only when `IsManager`
            // confirms that the current user manages `smci.RestID`. Otherwise -10 is returned, and
            // the caller must tell this apart from whatever the data layer returns.
            if (dal2.IsManager(smci.RestID, du.getUserID())) return dal.SuiteMenuClassUpdate(smci);
            return -10;
        }

        /// <summary>
        /// 新增菜单类
        /// </summary>
        /// <param name="smci">smci</param>
        /// <returns>int</returns>
        public int SuiteMenuClassAdd(sydania.Model.SuiteMenuClassInfo smci)
        {
            // Same manager gate as the update; the restaurant checked is the one named in the new
            // class's `RestID`.
            if (dal2.IsManager(smci.RestID, du.getUserID()))  return dal.SuiteMenuClassAdd(smci);
            return -10;
        }

        /// <summary>
        /// 删除指定的菜单类
        /// </summary>
        /// <param name="smci">smci</param>
        /// <returns>int</returns>
        public int SuiteMenuClassDelete(sydania.Model.SuiteMenuClassInfo smci)
        {
            // Manager gate on the class's `RestID` before deleting; the delete criteria themselves
            // are taken by the data layer from `smci`.
            if (dal2.IsManager(smci.RestID, du.getUserID()))  return dal.SuiteMenuClassDelete(smci);
            return -10;
        }

		/// <summary>
		/// 设置菜单类状态
		/// </summary>
		/// <param name="classID">菜单类ID</param>
		/// <param name="operation">设置值</param>
		public int SuiteMenuClassManage(int classID,string operation)
		{
			// Unlike the add, update and delete methods, this state change has no manager check;
			// `operation` is passed through as given.
			return dal.SuiteMenuClassManage(classID,operation);
		}

		/// <summary>
		/// 设置产品状态
		/// </summary>
		/// <param name="id">产品表ID</param>
		/// <param name="operation">设置值</param>
		public int SuiteMenuTableManage(int id,string operation)
		{
			// Also has no manager check; `id` and `operation` reach the data layer unchanged.
			return dal.SuiteMenuTableManage(id,operation);
		}

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="smtInfo"></param>
        /// <param name="pageSize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public DataTableData SuiteMenuTableGet(sydania.Model.SuiteMenuTableInfo smtInfo, int pageSize, int page)
        {
            // Paged query filtered by the fields of `smtInfo`; `pageSize` and `page` are passed
            // through without validation.
            return dal.SuiteMenuTableGet(smtInfo, pageSize, page);
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="restID"></param>
        /// <param name="classID"></param>
        /// <param name="menuID"></param>
        /// <param name="pageSize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
		public DataTableData SuiteMenuTableGet(int restID, int classID, int menuID, int pageSize, int page)
        {
            // Same paged listing built from explicit restaurant, class and menu IDs instead of an
            // info object.
            return dal.SuiteMenuTableGet(restID,classID,menuID,pageSize,page);
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="restID"></param>
        /// <param name="classID"></param>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuTableInfo> SuiteMenuTableGet(int restID, int classID, int menuID)
        {
            // Unpaged variant that returns every matching table entry as a list.
            return dal.SuiteMenuTableGet(restID, classID, menuID);
        }

        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="smtInfo"></param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuTableInfo> SuiteMenuTableGet(sydania.Model.SuiteMenuTableInfo smtInfo)
        {
            // Unpaged variant filtered by the fields of an info object.
            return dal.SuiteMenuTableGet(smtInfo);
        }

        /// <summary>
        /// 从数据库中获取模式表
        /// </summary>
        /// <param name="menuID">菜单ID</param>
        /// <returns>chtc</returns>
        public sydania.Model.SuiteMenuTableInfo SuiteMenuTableGet(int menuID)
        {
            // Positive IDs query the database; zero or negative returns an empty table object.
            if (menuID > 0)  return dal.SuiteMenuTableGet(menuID);
            return new sydania.Model.SuiteMenuTableInfo();
        }

        /// <summary>
        /// 从csui获取模式表
        /// </summary>
        /// <param name="obj">csui</param>
        /// <param name="menuID">菜单ID</param>
        /// <returns>smti</returns>
        public sydania.Model.SuiteMenuTableInfo SuiteMenuTableGet(sydania.Model.SuiteMenuInfo obj, int menuID)
        {
            // In-memory lookup over the aggregate's `SuiteMenuTable` list: it returns the first
            // entry whose `ID` equals `menuID`, or an empty object if none match or `menuID` is
            // not positive.
            if (menuID > 0)
            {
                for (int i = 0; i < obj.SuiteMenuTable.Count; i++)
                    if (menuID == obj.SuiteMenuTable[i].ID) return obj.SuiteMenuTable[i];
            }
            return new sydania.Model.SuiteMenuTableInfo();
        }

        /// <summary>
        /// 从csui获取指定菜单类嵌套的菜单列表
        /// </summary>
        /// <param name="obj">csui</param>
        /// <param name="classID">菜单类ID</param>
        /// <returns>smti</returns>
        public IList<sydania.Model.SuiteMenuTableInfo> SuiteMenuTableGetByClassID(sydania.Model.SuiteMenuInfo obj, int classID)
        {
            // Collects every table entry whose `ClassID` matches, in list order, so several menus
            // can come back for one class. A non-positive `classID` leaves the list empty.
            IList<sydania.Model.SuiteMenuTableInfo> smti = new List<sydania.Model.SuiteMenuTableInfo>();
            if (classID > 0)
            {
                for (int i = 0; i < obj.SuiteMenuTable.Count; i++)
                    if (classID == obj.SuiteMenuTable[i].ClassID) smti.Add(obj.SuiteMenuTable[i]);
            }
            return smti;
        }
        /// <summary>
        /// 从数据库中获取指定菜单类嵌套的菜单列表
        /// </summary>
        /// <param name="classID">菜单类ID</param>
        /// <returns>smti</returns>
        public IList<sydania.Model.SuiteMenuTableInfo> SuiteMenuTableGetByClassID(int classID)
        {
            // Database counterpart of the in-memory overload, with the same empty-list result for
            // non-positive IDs.
            if (classID <= 0) return new List<sydania.Model.SuiteMenuTableInfo>();
            return dal.SuiteMenuTableGetByClassID(classID);
        }

        /// <summary>
        /// 增加菜单表
        /// </summary>
        /// <param name="obj">smti</param>
        /// <returns>int</returns>
        public int SuiteMenuTableAdd(sydania.Model.SuiteMenuTableInfo obj)
        {
            // Manager gate on `obj.RestID`; -10 when the current user does not manage that
            // restaurant.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuTableAdd(obj);
            return -10;
        }

        /// <summary>
        /// 更新菜单表
        /// </summary>
        /// <param name="obj">smti</param>
        /// <returns>int</returns>
        public int SuiteMenuTableUpdate(sydania.Model.SuiteMenuTableInfo obj)
        {
            // Manager gate before updating, using the `RestID` carried by `obj`.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuTableUpdate(obj);
            return -10;
        }

        /// <summary>
        /// 删除指定菜单
        /// </summary>
        /// <param name="obj">smti</param>
        /// <returns>int</returns>
        public int SuiteMenuTableDelete(sydania.Model.SuiteMenuTableInfo obj)
        {
            // Manager gate before deleting, using the `RestID` carried by `obj`.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuTableDelete(obj);
            return -10;
        }

        /// <summary>
        /// 检查指定餐厅中指定菜单名是否已存在
        /// </summary>
        /// <param name="smti">smti</param>
        /// <returns>int</returns>
        public int isTableNameExist(sydania.Model.SuiteMenuTableInfo smti)
        {
            // No manager check; the returned integer comes straight from the data layer, which
            // defines how it signals that a name exists.
            return dal.isTableNameExist(smti);
        }

        #region "套餐设置"
        /// <summary>
        /// 获取指定餐厅的套餐项
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuConfigInfo></returns>
        public IList<sydania.Model.SuiteMenuConfigInfo> SuiteMenuConfigGetByRestID(int restID)
        {
            // Non-positive restaurant IDs get an empty list instead of a query.
            if (restID<=0) return new List<sydania.Model.SuiteMenuConfigInfo>();
            return dal.SuiteMenuConfigGetByRestID(restID);
        }

        /// <summary>
        /// 获取指定餐厅的指定菜单项
        /// </summary>
        /// <param name="menuID">菜单项ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuConfigInfo></returns>
        public IList<sydania.Model.SuiteMenuConfigInfo> SuiteMenuConfigGetByMenuID(int menuID)
        {
            // Non-positive menu IDs get an empty list instead of a query.
            if (menuID <= 0) return new List<sydania.Model.SuiteMenuConfigInfo>();
            return dal.SuiteMenuConfigGetByMenuID(menuID);
        }

        /// <summary>
        /// 获取指定菜单下的套餐配置
        /// </summary>
        /// <param name="obj">csui</param>
        /// <param name="menuID">菜单ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuConfigInfo></returns>
        public IList<sydania.Model.SuiteMenuConfigInfo> SuiteMenuConfigGet(sydania.Model.SuiteMenuInfo obj, int menuID)
        {
            // In-memory filter over `SuiteMenuConfig`: every config whose `MenuID` matches is
            // added in list order. Example: menuID 8 with configs for menus 8, 9 and 8 returns two
            // items.
            IList<sydania.Model.SuiteMenuConfigInfo> info = new List<sydania.Model.SuiteMenuConfigInfo>();
            if (menuID > 0)
            {
                for (int i = 0; i < obj.SuiteMenuConfig.Count; i++)
                    if (menuID == obj.SuiteMenuConfig[i].MenuID) info.Add(obj.SuiteMenuConfig[i]);
            }
            return info;
        }

        /// <summary>
        /// 获取指定套餐
        /// </summary>
        /// <param name="configID">套餐ID</param>
        /// <returns>SuiteMenuConfigInfo</returns>
        public sydania.Model.SuiteMenuConfigInfo SuiteMenuConfigGet(int configID)
        {
            // Non-positive config IDs return an empty object instead of querying.
            if (configID <= 0) return new SuiteMenuConfigInfo();
            return dal.SuiteMenuConfigGet(configID);
        }

        /// <summary>
        /// 获取指定套餐项详细
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public SuiteMenuConfigDataDetailInfo SuiteMenuConfigDataDetailGet(int configID)
        {
            // Unlike `SuiteMenuConfigGet(int)`, there is no ID guard, so whatever the data layer
            // returns for a non-positive ID is passed back as is.
            SuiteMenuConfigDataDetailInfo detailInfo = dal.SuiteMenuConfigDetailGet(configID);
            return detailInfo;
        }
        /// <summary>
        /// 获取指定菜单下的套餐配置
        /// </summary>
        /// <param name="info">SuiteMenuConfigInfo</param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuConfigInfo> SuiteMenuConfigGet(sydania.Model.SuiteMenuConfigInfo info)
        {
            // Filter values come from the passed config object; there is no guard.
            return dal.SuiteMenuConfigGet(info);
        }

        /// <summary>
        /// 增加新的套餐
        /// </summary>
        /// <param name="obj">套餐信息</param>
        /// <returns></returns>
        public int SuiteMenuConfigAdd(sydania.Model.SuiteMenuConfigInfo obj)
        {
            // Manager gate on the new config's `RestID`.
            if (dal2.IsManager(obj.RestID, du.getUserID()))  return dal.SuiteMenuConfigAdd(obj);
            return -10;
        }

        /// <summary>
        /// 更新套餐
        /// </summary>
        /// <param name="obj">套餐信息</param>
        /// <returns></returns>
        public int SuiteMenuConfigUpdate(sydania.Model.SuiteMenuConfigInfo obj)
        {
            // Manager gate on the config's `RestID` before updating.
            if (dal2.IsManager(obj.RestID, du.getUserID()))  return dal.SuiteMenuConfigUpdate(obj);
            return -10;
        }

        /// <summary>
        /// 删除套餐
        /// </summary>
        /// <param name="obj">套餐信息</param>
        /// <returns></returns>
        public int SuiteMenuConfigDelete(sydania.Model.SuiteMenuConfigInfo obj)
        {
            // Manager gate on the config's `RestID` before deleting.
            if (dal2.IsManager(obj.RestID, du.getUserID()))  return dal.SuiteMenuConfigDelete(obj);
            return -10;
        }

        /// <summary>
        /// 获取指定菜单下的套餐类里的单品配置
        /// </summary>
        /// <param name="obj">csui</param>
        /// <param name="configID">套餐ID</param>
        /// <param name="elementClassID">套餐类ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuConfigDataInfo></returns>
        public IList<sydania.Model.SuiteMenuConfigDataInfo> SuiteMenuConfigDataGet(sydania.Model.SuiteMenuInfo obj, int configID, int elementClassID)
        {
            // No ID guard: every item in `SuiteMenuConfigData` is checked.
            IList<sydania.Model.SuiteMenuConfigDataInfo> info = new List<sydania.Model.SuiteMenuConfigDataInfo>();
            for (int i = 0; i < obj.SuiteMenuConfigData.Count; i++)
            {
                // Each item is cast to `SuiteMenuContentInfo` to read its `ConfigID` and
                // `ClassID`, so an item of another type throws `InvalidCastException`. Both IDs
                // must match. Example: configID 3 with elementClassID 2 keeps only items with
                // ConfigID 3 and ClassID 2.
                if (((SuiteMenuContentInfo)obj.SuiteMenuConfigData[i]).ConfigID == configID && ((SuiteMenuContentInfo)obj.SuiteMenuConfigData[i]).ClassID == elementClassID)
                    info.Add(obj.SuiteMenuConfigData[i]);
            }
            return info;
        }

        /// <summary>
        /// 获取指定套餐中的配置项
        /// </summary>
        /// <param name="info">SuiteMenuContentInfo</param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuContentInfo> SuiteMenuContentGet(sydania.Model.SuiteMenuContentInfo info)
        {
            // Filter values come from the passed content object and go to the data layer
            // unchanged.
            return dal.SuiteMenuContentGet(info);
        }


        /// <summary>
        /// 获取指定套餐下的单品配置
        /// </summary>
        /// <param name="obj">csui</param>
        /// <param name="configID">套餐ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuConfigDataInfo></returns>
        public IList<sydania.Model.SuiteMenuConfigDataInfo> SuiteMenuConfigDataGet(sydania.Model.SuiteMenuInfo obj, int configID)
        {
            // Like the three-argument overload but filtered on `ConfigID` alone. A non-positive
            // `configID` returns an empty list, and the same cast requirement applies to each
            // item.
            IList<sydania.Model.SuiteMenuConfigDataInfo> info = new List<sydania.Model.SuiteMenuConfigDataInfo>();
            if (configID > 0)
            {
                for (int i = 0; i < obj.SuiteMenuConfigData.Count; i++)
                    if (configID == ((SuiteMenuContentInfo)obj.SuiteMenuConfigData[i]).ConfigID) info.Add(obj.SuiteMenuConfigData[i]);
            }
            return info;
        }
        #endregion

        /// <summary>
        /// 获取餐厅当前星期数
        /// </summary>
        /// <returns></returns>
        private int dayInWeek()
        {
            // Compares the English enum name of today's day, taken from the server's local clock,
            // against fixed strings: Monday maps to 1 and so on up to Sunday at 7. Example: a
            // Friday returns 5.
            switch (((System.DateTime.Now.DayOfWeek.ToString())))
            {
                case "Monday":
                    return 1;
                case "Tuesday":
                    return 2;
                case "Wednesday":
                    return 3;
                case "Thursday":
                    return 4;
                case "Friday":
                    return 5;
                case "Saturday":
                    return 6;
                case "Sunday":
                    return 7;
                default:
                    // 8 is returned only for a day name that matches none of the seven cases
                    // above.
                    return 8;
            }
        }
        #region "套餐选项管理"
        /// <summary>
        /// 获取所有套餐项类别
        /// </summary>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuContentClassInfo> SuiteMenuContentClassGet()
        {
            // Returns every content class; there is no filter or guard.
            return dal.SuiteMenuContentClassGet();
        }

        /// <summary>
        /// 获取指定套餐项类别
        /// </summary>
        /// <param name="id">类ID</param>
        /// <returns>SuiteMenuContentClassInfo</returns>
        public sydania.Model.SuiteMenuContentClassInfo SuiteMenuContentClassGet(int id)
        {
            // Non-positive IDs return an empty content class rather than querying.
            if (id <= 0) return new sydania.Model.SuiteMenuContentClassInfo();
            return dal.SuiteMenuContentClassGet(id);
        }

        /// <summary>
        /// 增加套餐类
        /// </summary>
        /// <param name="obj">套餐类信息</param>
        /// <returns>int</returns>
        public int SuiteMenuContentClassAdd(sydania.Model.SuiteMenuContentClassInfo obj)
        {
            // Content class writes, here and in the update and delete below, have no manager
            // check, unlike restaurant-owned records.
            return dal.SuiteMenuContentClassAdd(obj);
        }
        /// <summary>
        /// 更新套餐类
        /// </summary>
        /// <param name="obj">套餐类信息</param>
        /// <returns>int</returns>
        public int SuiteMenuContentClassUpdate(sydania.Model.SuiteMenuContentClassInfo obj)
        {
            // Update is passed straight to the data layer, with no manager check.
            return dal.SuiteMenuContentClassUpdate(obj);
        }
        /// <summary>
        /// 删除套餐类
        /// </summary>
        /// <param name="obj">套餐类信息</param>
        /// <returns>int</returns>
        public int SuiteMenuContentClassDelete(sydania.Model.SuiteMenuContentClassInfo obj)
        {
            // Delete is passed straight to the data layer, with no manager check.
            return dal.SuiteMenuContentClassDelete(obj);
        }
        #endregion

        #region "套餐管理"
        /// <summary>
        /// 根据套餐ID获取套餐内容
        /// </summary>
        /// <param name="configID">套餐项ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuContentInfo></returns>
        public IList<sydania.Model.SuiteMenuContentInfo> SuiteMenuContentGet(int configID)
        {
            // Non-positive config IDs get an empty list; others are looked up by config ID.
            if (configID<=0) return new List<sydania.Model.SuiteMenuContentInfo>();
            return dal.SuiteMenuContentGetByConfigID(configID);
        }

        /// <summary>
        /// 根据条件获取套餐内容
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="menuID">菜单ID</param>
        /// <param name="configID">套餐项ID</param>
        /// <param name="classID">菜单类ID</param>
        /// <param name="ID">套餐内容项ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuContentInfo></returns>
        public IList<sydania.Model.SuiteMenuContentInfo> SuiteMenuContentGet(int restID, int menuID, int configID, int classID, int ID)
        {
            // All five filters are passed unchanged; the data layer decides how zero values are
            // treated.
            return dal.SuiteMenuContentGet(restID, menuID, configID,  classID,  ID);
        }

        /// <summary>
        /// 设置套餐
        /// </summary>
        /// <param name="obj">套餐信息</param>
        /// <returns>int</returns>
        public int SuiteMenuContentAdd(sydania.Model.SuiteMenuContentInfo obj)
        {
            // Manager gate on the content's `RestID` before adding.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuContentAdd(obj);
            return -10;
        }

        /// <summary>
        /// 删除指定切换类中的所有套餐内容
        /// </summary>
        /// <param name="obj">套餐内容</param>
        /// <returns>int</returns>
        public int SuiteMenuContentDelete(sydania.Model.SuiteMenuContentInfo obj)
        {
            // Manager gate on the content's `RestID`; the delete goes to the data layer's
            // lowercase-named `suiteMenuContentDelete`.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.suiteMenuContentDelete(obj);
            return -10;
        }
        #endregion

        #region "套餐单品管理"
        /// <summary>
        /// 获取所有套餐类
        /// </summary>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuElementClassInfo> SuiteMenuElementClassGet()
        {
           // Returns every element class, with no filter.
           return dal.SuiteMenuElementClassGet();
        }

        /// <summary>
        /// 获取指定套餐类
        /// </summary>
        /// <param name="id">类ID</param>
        /// <returns>套餐类</returns>
        public sydania.Model.SuiteMenuElementClassInfo SuiteMenuElementClassGet(int id)
        {
            // Non-positive IDs return an empty element class instead of querying.
            if (id <= 0) return new sydania.Model.SuiteMenuElementClassInfo();
            return  dal.SuiteMenuElementClassGet(id);
        }

        /// <summary>
        /// 增加套餐类
        /// </summary>
        /// <param name="obj">套餐类信息</param>
        /// <returns>int</returns>
        public int SuiteMenuElementClassAdd(sydania.Model.SuiteMenuElementClassInfo obj)
        {
            // Element class add, update and delete carry no `RestID` check and go straight to the
            // data layer.
            return dal.SuiteMenuElementClassAdd(obj);
        }
        /// <summary>
        /// 更新套餐类
        /// </summary>
        /// <param name="obj">套餐类信息</param>
        /// <returns>int</returns>
        public int SuiteMenuElementClassUpdate(sydania.Model.SuiteMenuElementClassInfo obj)
        {
            // Update is passed straight to the data layer, with no manager check.
            return dal.SuiteMenuElementClassUpdate(obj);
        }
        /// <summary>
        /// 删除套餐类
        /// </summary>
        /// <param name="obj">套餐类信息</param>
        /// <returns>int</returns>
        public int SuiteMenuElementClassDelete(sydania.Model.SuiteMenuElementClassInfo obj)
        {
            // Delete is passed straight to the data layer, with no manager check.
            return dal.SuiteMenuElementClassDelete(obj);
        }

        /// <summary>
        /// 获取指定餐厅的所有套餐单品
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>IList<sydania.Model.SuiteMenuElementInfo></returns>
        public IList<sydania.Model.SuiteMenuElementInfo> SuiteMenuElementGetByRestID(int restID)
        {
            // No guard on `restID`; even a non-positive value is sent to the data layer.
            return dal.SuiteMenuElementGetByRestID(restID);
        }

        /// <summary>
        /// 获取指定套餐类的所有套餐单品
        /// </summary>
        /// <param name="classID">套餐类ID</param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuElementInfo> SuiteMenuElementGetByClassID(int classID)
        {
            // No guard on `classID`; the value is sent to the data layer unchanged.
            return dal.SuiteMenuElementGetByClassID(classID);
        }

        /// <summary>
        /// 获取指定套餐单品
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="classID">套餐类ID</param>
        /// <param name="configID">套餐单品ID</param>
        /// <param name="elementID">单品ID</param>
        /// <param name="pageSize"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        public sydania.Model.DataTableData SuiteMenuElementGet(int restID, int classID, int configID, int elementID, int pageSize, int page)
        {
            // Paged element query; the four filters, `pageSize` and `page` are passed through
            // unchanged.
            return dal.SuiteMenuElementGet(restID, classID, configID, elementID, pageSize, page);
        }

        /// <summary>
        /// 获取指定套餐单品
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="classID">套餐类ID</param>
        /// <param name="configID">套餐单品ID</param>
        /// <param name="elementID">单品ID</param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuElementInfo> SuiteMenuElementGet(int restID, int classID, int configID, int elementID)
        {
            // Unpaged element query with the same four filters.
            return dal.SuiteMenuElementGet(restID, classID, configID, elementID);
        }


        /// <summary>
        /// 获取指定套餐单品
        /// </summary>
        /// <param name="info">SuiteMenuElementDetailInfo</param>
        /// <returns></returns>
        public IList<sydania.Model.SuiteMenuElementInfo> SuiteMenuElementGet(sydania.Model.SuiteMenuElementDetailInfo info)
        {
            // Element lookup filtered by the fields of a detail info object.
            return dal.SuiteMenuElementGet(info);
        }

        /// <summary>
        /// 增加套餐单品
        /// </summary>
        /// <param name="obj">套餐单品信息</param>
        /// <returns>int</returns>
        public int SuiteMenuElementAdd(sydania.Model.SuiteMenuElementInfo obj)
        {
            // Manager gate on the element's `RestID` before adding.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuElementAdd(obj);
            return -10;
        }
        /// <summary>
        /// 更新套餐单品
        /// </summary>
        /// <param name="obj">套餐单品信息</param>
        /// <returns>int</returns>
        public int SuiteMenuElementUpdate(sydania.Model.SuiteMenuElementInfo obj)
        {
            // Manager gate on the element's `RestID` before updating.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuElementUpdate(obj);
            return -10;
        }

        /// <summary>
        /// 删除套餐单品
        /// </summary>
        /// <param name="obj">套餐单品信息</param>
        /// <returns>int</returns>
        public int SuiteMenuElementDelete(sydania.Model.SuiteMenuElementInfo obj)
        {
            // Manager gate on the element's `RestID` before deleting.
            if (dal2.IsManager(obj.RestID, du.getUserID())) return dal.SuiteMenuElementDelete(obj);
            return -10;
        }


        /// <summary>
        /// 根据菜单类型删除指定单品
        /// </summary>
        /// <param name="info">SuiteMenuElementInfo</param>
        /// <returns>int</returns>
        public int SuiteMenuElementDeleteByClassID(sydania.Model.SuiteMenuElementInfo info)
        {
            // Manager gate on `info.RestID`; which elements are removed by class is decided by the
            // data layer from `info`.
            if (dal2.IsManager(info.RestID, du.getUserID())) return dal.SuiteMenuElementDeleteByClassID(info);
            return -10;
        }

        #endregion

        #region "套餐购物车"
        public int SuiteMenuListAdd(sydania.Model.SuiteMenuListInfo smli)
        {
            // Suite cart add, and the delete below, go to the data layer with no manager check.
            return dal.SuiteMenuListAdd(smli);
        }

        public int SuiteMenuListDelete(sydania.Model.SuiteMenuListInfo smli)
        {
            // Cart removal is passed through with no user or restaurant check.
            return dal.SuiteMenuListDelete(smli);
        }
        #endregion

        public sydania.Model.SuiteMenuTableList SuiteMenuTableGetList(sydania.Model.SuiteMenuTableInfo info,int pageIndex,int pageSize)
        {
            // Parameter order here is `pageIndex` then `pageSize`, the reverse of
            // `SuiteMenuTableGet(info, pageSize, page)`; mixing them up silently swaps page and
            // size.
            return dal.SuiteMenuTableGetList(info, pageIndex, pageSize);
        }

        public float[] SuiteMenuTableGetPriceList(sydania.Model.SuiteMenuTableInfo info)
        {
            // Returns the data layer's float array unchanged; this method does not define its
            // length or meaning.
            return dal.SuiteMenuTableGetPriceList(info);
        }

        public IList<sydania.Model.SuiteMenuElementDetailInfo> GetElementDetail(IList<sydania.Model.SuiteMenuElementDetailInfo> add2, IList<sydania.Model.SuiteMenuElementDetailInfo> _smedi,int _value)
        {
            // Appends at most one item to `add2`: the first entry in `_smedi` whose `ElementID`
            // equals `_value`, after which the loop stops. A null `_smedi` or no match leaves
            // `add2` unchanged. The same `add2` list is returned, so `add2` must be non-null.
            // Example: _value 4 over ElementIDs 2, 4, 4 appends only the first 4.
            if (_smedi != null)
            {
                for (int j = 0; j < _smedi.Count; j++)
                {
                    if (_smedi[j].ElementID == _value)
                    {
                        add2.Add(_smedi[j]);
                        break;
                    }
                }
            }
            return add2;
        }
    }
}
