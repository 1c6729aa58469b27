/*
 * Business layer for shops, covering registration and updates, listings by name, manager or
 * filter, recommendation zones, chain relations, search, click counts and sign-up history. Most
 * methods hand their arguments unchanged to one shared IRest data object. The methods with logic
 * of their own are the manager checks (which read the current user through sydaniaUser), the
 * cached GetInfo lookup, the row mapping in GetListByManager, the new-shop age test against the
 * newShopDay setting, and the search history kept in an encrypted cookie. GetInfo caches per shop
 * id, and SetMenuType clears that entry after its update so the next read reloads it. Several
 * methods carry AjaxPro.AjaxMethod so client script can call them.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{

    public class Rest
    {
        /// <summary>
        /// Created once for the type and shared by every Rest instance, including the throwaway
        /// instances built inside GetMyRestTable.
        /// </summary>
        private static readonly sydania.IDAL.IRest dal = sydania.DALFactory.DataAccess.CreateRest();

        public Rest()
        {
        }

        #region rest manage

        //验证是否为管理员
        public void CheckManger(int restId)
        {

            sydaniaUser doodiiuser = new sydaniaUser();
            // Login is checked before the manager test. IsManager also returns false for a user id
            // of zero or below, so a missing id never reaches the data layer.
            doodiiuser.checkLogin();

            //检查是否有管理权限
            if (!IsManager(restId))
            {
                SydaniaClass sydaniaClass = new SydaniaClass();
                sydaniaClass.Location("您没有管理权限");
                // Response.End stops the rest of the page after the message is shown, so a normal
                // return from CheckManger means the current user passed IsManager for restId.
                HttpContext.Current.Response.End();
            }
        }

        public bool IsManager(int restId, int userId)
        {
            // A user id of zero or below gives false without a data-layer query, so only positive
            // ids reach dal.IsManager.
            return userId > 0 ? dal.IsManager(restId, userId) : false;
        }
        public bool IsManager(int restId)
        {
            // Resolves the current user through a new sydaniaUser and defers to the two-argument
            // overload, so the same id guard applies.
            return IsManager(restId, new sydaniaUser().getUserID());
        }

        #endregion



        #region Shop

        /// <summary>
        /// 加入新商家
        /// </summary>
        public int AddInfo(RestInfo restInfo)
        {
            return dal.AddInfo(restInfo);
        }

        /// <summary>
        /// 更新商家基本信息
        /// </summary>
        public int UpdateMainInfo(RestInfo restInfo)
        {
            return dal.UpdateMainInfo(restInfo);
        }

        public int UpdateOtherInfo(RestInfo restInfo)
        {
            return dal.UpdateOtherInfo(restInfo);
        }

        /// <summary>
        /// 根据餐厅名获取列表
        /// </summary>
        public IList<RestSimpleInfo> GetListByName(string Name)
        {
            return dal.GetListByName(Name);
        }

         /// <summary>
        /// 根据所属管理员获取商家列表
        /// </summary>
        public IList<RestInfo> GetListByManager(int UserId)
        {
            // Delegates with an empty RestName, and the overload below does the querying and
            // mapping.
            return GetListByManager(UserId, "");
        }

        public IList<RestInfo> GetListByManager(int UserId,string RestName)
        {
            IList<RestInfo> list = new List<RestInfo>();
            // A non-positive id returns an empty list, never null, and skips the query.
            if (UserId <= 0) return list;

            RestInfo sInfo;
            // A null table is treated like an empty one, so the result is still an empty list.
            DataTable dt = dal.GetListByManager(UserId, RestName);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    sInfo = new RestInfo();
                    // Each row must have Id, UserId, Name and SClassId columns. The three numeric
                    // ones go through ToString and int.Parse, so a DBNull there becomes an empty
                    // string and makes int.Parse throw a FormatException. Only these four fields
                    // are filled, and every other RestInfo member keeps its default.
                    sInfo.RestId = int.Parse(row["Id"].ToString());
                    sInfo.UserId = int.Parse(row["UserId"].ToString());
                    sInfo.Name = row["Name"].ToString();
                    sInfo.SClassId = int.Parse(row["SClassId"].ToString());
                    list.Add(sInfo);
                }
            }

            return list;
        }

        public DataTable WSGetListByManager(int UserId, string RestName)
        {
            // Returns the raw table with no UserId guard and no mapping, unlike GetListByManager,
            // so a non-positive id goes to the data layer as is.
            return dal.GetListByManager(UserId,RestName);
        }

        /// <summary>
        /// 得到店铺列表
        /// </summary>
        public DataTable GetTable(RestInfo restInfo)
        {
            return dal.GetTable(restInfo);				
        }

        /// <summary>
        /// 更新新店列表
        /// </summary>
        /// <param name="restID"></param>
        /// <returns></returns>
        public int CheckNewRest(int restID, SystemLog sl)
        {
            return dal.CheckNewRest(restID,sl);
        }

        /// <summary>
        /// 获取未审核店铺数
        /// </summary>
        public int NoCheckRestCount()
        {
            return dal.NoCheckRestCount();
        }

        #region 推荐商家

        /// <summary>
        /// 得到推荐商家专区列表
        /// </summary>
        /// <returns></returns>
        public IList<CommendZoneInfo> GetCommendZoneList()
        {
            return dal.GetCommendZoneList();
        }
        /// <summary>
        /// 获取推荐分布类型
        /// </summary>
        /// <returns></returns>
        public IList<CommendZoneInfo> GetCommendZoneList1(int regionID,int zoneID)
        {
            return dal.GetCommendZoneList1(regionID, zoneID);
        }

        /// <summary>
        /// 得到推荐地区
        /// </summary>
        /// <returns></returns>
        public DataTable GetCommendRegionInfo()
        {
            return dal.GetCommendRegionInfo();
        }

        /// <summary>
        /// 加入专区推荐
        /// </summary>
        /// <param name="ZoneId"></param>
        /// <returns></returns>
        public bool AppendCommendZone(int ZoneId)
        {
            return dal.AppendCommendZone(ZoneId);
        }

        /// <summary>
        /// 删除专区推荐
        /// </summary>
        /// <param name="ZoneId"></param>
        /// <returns></returns>
        public bool DeleteCommendZone(int ZoneId)
        {
            return dal.DeleteCommendZone(ZoneId);
        }

        /// <summary>
        /// 更改专区服务顺序
        /// </summary>
        /// <param name="ZoneId"></param>
        /// <param name="Direction">0：往前 1：往后</param>
        /// <returns></returns>
        public bool ChangeCommedZoneOrderNumber(int ZoneId, int Direction)
        {
            return dal.ChangeCommedZoneOrderNumber(ZoneId, Direction);
        }

        /// <summary>
        /// 更新专区各地推荐专属
        /// 添加/修改/删除
        /// </summary>
        /// <param name="subZoneInfo"></param>
        /// <returns></returns>
        public int RestCommendSubZoneAppend(CommendSubZoneInfo subZoneInfo)
        {
            return dal.RestCommendSubZoneAppend(subZoneInfo);
        }
        public int RestCommendSubZoneUpdate(CommendSubZoneInfo subZoneInfo)
        {
            return dal.RestCommendSubZoneUpdate(subZoneInfo);
        }
        public int RestCommendSubZoneDelete(CommendSubZoneInfo subZoneInfo)
        {
            return dal.RestCommendSubZoneDelete(subZoneInfo);
        }

        /// <summary>
        /// 根据专区ID和地区ID来获取专区各地推荐专属列表
        /// </summary>
        /// <param name="subZoneInfo">专区ID和地区ID</param>
        /// <returns></returns>
        public IList<CommendSubZoneInfo> RestCommendSubZoneSelect(CommendSubZoneInfo subZoneInfo)
        {
            return dal.RestCommendSubZoneSelect(subZoneInfo);
        }

        /// <summary>
        /// 添加推荐商家 
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="SubZoneID">专属专区ID</param>
        /// <returns></returns>
        public bool AppendCommendRestInfo(int RestId, int ZoneId, int SubZoneID)
        {
            return dal.AppendCommendRestInfo(RestId, ZoneId, SubZoneID);
        }

        /// <summary>
        /// 更改商家推荐位置
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="ZoneId"></param>
        /// <param name="Type">0：往前 1：往后</param> 
        /// <param name="subZoneId">专属专区ID</param>
        /// <returns></returns>
        public bool ChangeCommendRestPostion(int RestId, int ZoneId, int Type,int subZoneId)
        {
            return dal.ChangeCommendRestPostion(RestId, ZoneId, Type, subZoneId);
        }

        /// <summary>
        /// 删除推荐商家
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="ZoneId"></param>
        /// <returns></returns>
        public bool DeleteCommendRestInfo(int RestId, int ZoneId,int subZoneID)
        {
            return dal.DeleteCommendRestInfo(RestId, ZoneId, subZoneID);
        }

        /// <summary>
        /// 得到推荐列表
        /// </summary>
        /// <param name="objParams">查询参数</param>
        /// <returns></returns>
        public CommendRestList GetCommendList(CommendRestParamters objParams) {
            return dal.GetCommendList(objParams);
        }

        #endregion

        #region 新开会员店列表

        public bool CheckNewSignRest(string signUpDate1)
        {
            // newShopDay is read from appSettings. Convert.ToInt32 turns a missing key (null) into
            // 0 and throws a FormatException on non-numeric text.
            int newShopDay = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["newShopDay"]);
            DateTime signUpDate;
            try
            {
                signUpDate = Convert.ToDateTime(signUpDate1);
            }
            catch
            {
                // Any text that Convert.ToDateTime cannot parse ends here, and the shop is
                // reported as not new.
                return false;
            }
            TimeSpan ts = System.DateTime.Now - signUpDate;
            // TimeSpan.Days counts whole days and drops the remainder. With newShopDay 7, a
            // sign-up 7 days and 23 hours ago gives 7 and counts as new, while one 8 days ago does
            // not. A future date gives a negative count and so also counts as new.
            int day = ts.Days;
            if (day <= newShopDay) //如果在新店天数之内 新开
                return true;
            else //否则
                return false;

        }

        #endregion

        public IList<RestMonthTopTenInfo> GetMonthTopTenList()
        {
            return dal.GetMonthTopTenList();
        }

        public RestMonthTopTenInfo GetMonthTopTenInfo(RestMonthTopTenInfo info)
        {
            return dal.GetMonthTopTenInfo(info);
        }

        public int UpdateStyleName(RestMonthTopTenInfo info)
        {
            return dal.UpdateStyleName(info);
        }

        public IList<RestTopInfo> GetNewTopList()
        {
            return dal.GetNewTopList();
        }

        public IList<RestMapTopInfo> GetMapTopList()
        {
            return dal.GetMapTopList();
        }

        #region ajax

        /// <summary>
        /// 获取商户自己所属的店铺
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public static DataTable GetMyRestTable()
        {
            // Static so AjaxPro can call it without an instance. It builds a RestInfo filter
            // holding only the current user's id and SClassId 2, then runs the ordinary GetTable
            // through a new Rest.
            RestInfo restInfo = new RestInfo();
            Rest rest = new Rest();
            sydaniaUser user = new sydaniaUser();
            restInfo.UserId = user.getUserID();
            restInfo.SClassId = 2;
            DataTable dt = rest.GetTable(restInfo);
            return dt;
        }

        #endregion

        #endregion

        /// <summary>
        /// 获取分页数据
        /// </summary>	
        public DataTableData GetDataTableData(RestInfo restInfo, int pageSize, int currentPage)
        {
            return dal.GetDataTableData(restInfo,pageSize,currentPage);
        }

        /// <summary>
        /// 获取商家基本信息
        /// </summary>		
        [AjaxPro.AjaxMethod()]
        public RestInfo GetInfo(int restId)
        {
            RestInfo restInfo = new RestInfo();
            // An id of zero or below returns an empty RestInfo without touching the cache or the
            // data layer.
            if (restId > 0)
            {
                string cacheKey = MyCacheInfo.RestInfo(restId);
                if (MyCache.Get(cacheKey) == null)
                {
                    restInfo = dal.GetInfo(restId);
                    // On a cache miss, the shop is loaded from the data layer and stored under the
                    // per-shop key, with 1440 passed to MyCache.Insert. Later calls for the same
                    // id read the stored entry until ClearCacheForGetInfo removes it.
                    MyCache.Insert(cacheKey, restInfo, 1440);
                }
                else
                {
                    restInfo = (RestInfo)MyCache.Get(cacheKey);
                }
            }
            return restInfo;
        }

        /// <summary>
        /// 获取商家基本信息
        /// </summary>
        [AjaxPro.AjaxMethod()]
        public RestInfo GetInfo(int restId, string classIDsIn)
        {
            // For a positive id this overload skips the cache and queries with the classIDsIn text
            // every time, so ClearCacheForGetInfo has no effect on it.
            if (restId > 0)
                return dal.GetInfo(restId, classIDsIn);
            else
                return new RestInfo();
        }

        /// <summary>
        /// 删除GetInfo的缓存
        /// </summary>
        public void ClearCacheForGetInfo(int restID)
        {
            // Removes the same key that GetInfo(int) builds with MyCacheInfo.RestInfo, so the next
            // GetInfo reloads from the data layer. Non-positive ids are ignored, which matches
            // GetInfo never caching them.
            if (restID > 0)
                MyCache.Remove(MyCacheInfo.RestInfo(restID));
        }

        public RestSimpleInfo GetSimpleInfo(int Id)
        {
            return dal.GetSimpleInfo(Id);
        }

        public void Shop2AreaAdd(shop2AreaInfo shop2AreaInfo)
        {
            dal.Shop2AreaAdd(shop2AreaInfo);
        }


        /// <summary>
        /// 获取店铺可送达区域
        /// </summary>
        /// <param name="restId"></param>
        /// <returns></returns>
        public DataTable GetRestAreaByRestId(int restId)
        {
            return dal.GetRestAreaByRestId(restId);
        }

        #region 连锁关系



        /// <summary>
        /// 获取主店铺与子店铺之间的关系数量
        /// 1:是. 0:否 2：子店铺不存在
        /// </summary>
        /// <returns></returns>
        public int GetChainRelationAmount(int mainRestID, int restID)
        {
            return dal.GetChainRelationAmount(mainRestID, restID);
        }

        public int isRestNameExist(RestInfo restInfo)
        {
            return dal.isRestNameExist(restInfo);
        }

        [AjaxPro.AjaxMethod()]
        public int isRestNameExistAjax(int restID, int zoneID, string restName)
        {
            RestInfo restInfo = new RestInfo();
            restInfo.RestId = restID;
            restInfo.ZoneId = zoneID;
            restInfo.Name = restName;
            // Only RestId, ZoneId and Name are set, and every other RestInfo field stays at its
            // default when isRestNameExist runs.
            return isRestNameExist(restInfo);
        }
        #endregion

        /// <summary>
        /// 设置菜单类型
        /// </summary>
        /// <param name="restID"></param>
        /// <param name="menuType"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod()]
        public int SetMenuType(int restID, int menuType)
        {
            sydaniaUser dUser = new sydaniaUser();
            // The user id comes from the current sydaniaUser, not from the caller, and goes to the
            // data layer together with the shop id and menu type.
            int result = dal.SetMenuType(restID, dUser.getUserID(), menuType);
            // Clearing the cache here keeps GetInfo from serving the shop's old details. It runs
            // whatever result the data layer returned.
            ClearCacheForGetInfo(restID);
            return result;
        }

        /// <summary>
        /// 修改查看次数
        /// </summary>		
        /// <param name="restId"></param>
        public void UpdateClickAmount(int restId)
        {
            dal.UpdateClickAmount(restId);
        }

        #region 连锁关系管理
        /// <summary>
        /// 设置关系
        /// </summary>
        /// <param name="mainRestID"></param>
        /// <param name="subRestID"></param>
        /// <returns></returns>
        public int SetRelation(int mainRestID, int subRestID)
        {
            return dal.SetRelation(mainRestID,subRestID);
        }

        public int DeleteRelation(int mainRestID, int subRestID)
        {
            return dal.DeleteRelation(mainRestID, subRestID);
        }

        public DataTable GetRelation(int mainRestID, int subRestID, int userID)
        {
            return dal.GetRelation(mainRestID, subRestID, userID);
        }

        public DataTable GetRelation(int mainRestID, int subRestID)
        {
            // Passes 0 as userID to the three-argument overload.
            return dal.GetRelation(mainRestID, subRestID, 0);
        }

        /// <summary>
        ///  获取连锁关系列表
        ///  根据子店铺ID或主店铺ID和市ID,区ID
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataTableData GetRelation(ChainRelationInfo info)
        {
            return dal.GetRelation(info);
        }


        /// <summary>
        /// 判断是否已经加入连锁关系
        /// 1:是 0：否 2：子店铺已存在主店铺
        /// 3：主店铺没有子店铺 4:子店铺不存在
        /// </summary>
        /// <returns></returns>
        public int IsRelationRest(int restID)
        {
            return dal.IsRelationRest(restID);
        }

        #endregion

        #region search page

        /// <summary>
        /// 店铺查询
        /// </summary>
        /// <param name="objParamInfo">查询参数</param>
        /// <returns></returns>
        public RestSearchListInfo GetSearchList(RestSearchParamInfo objParamInfo)
        {
            return dal.GetSearchList(objParamInfo);
        }

        /// <summary>
        /// 厂家搜索
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        public RestMenuSearchInfoList RestMenuSearch(RestMenuSearchParamInfo paramInfo)
        {
            return dal.RestMenuSearch(paramInfo);
        }
        #region search menu history

        public string[] SearchMenuHistoryGetMenuArray()
        {
            HttpCookie cookies;
            cookies = HttpContext.Current.Request.Cookies[_SearchMenuHistoryMenuKeyName];
            // Returns null rather than an empty array when the cookie is absent or its value is
            // empty, so callers must check for null.
            if (cookies == null) return null;
            string value = cookies.Value;
            if (value == string.Empty) return null;
            // The stored value goes through Global.DesDecryptString before being split on commas.
            // SearchMenuHistoryAdd writes the newest name first, so the array is ordered newest
            // first.
            value = Global.DesDecryptString(value);
            return value.Split(',');
        }

        /// <summary>
        /// This cookie name is shared by the read and write methods.
        /// </summary>
        private string _SearchMenuHistoryMenuKeyName = "SearchMenuHistoryMenu";
        public void SearchMenuHistoryAdd(string menuName)
        {
            // MAX_COUNT limits how many older names are kept after the new one, so the cookie
            // holds at most five names.
            const int MAX_COUNT = 4;
            string cookiesValue = menuName;
            string[] menuArray = SearchMenuHistoryGetMenuArray();
            if (menuArray != null)
            {
                int count = 0;
                for (int i = 0; i < menuArray.Length; i++)
                {
                    count++;
                    // Copies of menuName are skipped and do not count toward MAX_COUNT. For
                    // example, with history a,b,c,d,e and menuName c, the loop builds c,a,b,d,e
                    // and stops after e because four older names have been added.
                    if (menuArray[i] != menuName)
                    {
                        cookiesValue += "," + menuArray[i];
                    }
                    else
                    {
                        count--;
                    }
                    if (count == MAX_COUNT)
                    {
                        break;
                    }
                }
            }
            // The whole list is encrypted before it is written, and each call rewrites the cookie
            // with menuName moved to the front.
            cookiesValue = Global.DesEncryptString(cookiesValue);
            HttpCookie cookies = new HttpCookie(_SearchMenuHistoryMenuKeyName, cookiesValue);
            // The expiry is reset to one month from the time of each write.
            cookies.Expires = DateTime.Now.AddMonths(1);
            HttpContext.Current.Response.SetCookie(cookies);
        }

        #endregion 
        #endregion


        public DataTable GetRestSignUpHistory(int restId)
        {
            return dal.GetRestSignUpHistory(restId);
        }

        public DataTable GetUserRestHisotry(int restId)
        {
            return dal.GetUserRestHisotry(restId);
        }

    }
}
