/*
 * Declares restaurant data access. Besides the restaurant records themselves, it covers
 * recommendation zones and sub-zones and the restaurants placed in them, monthly top-ten and other
 * top lists, area links, chain relations between a main restaurant and sub-restaurants, and
 * searches over restaurants and their menus.
 */
using System.Data;
using System.Collections.Generic;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurants.
    /// </summary>
    public interface IRest
    {
        bool IsManager(int restId, int userId);
        int AddInfo(RestInfo rest);
        /// <summary>
        /// Main fields and other fields are updated by separate calls that take the same RestInfo.
        /// </summary>
        int UpdateMainInfo(RestInfo rest);
        int UpdateOtherInfo(RestInfo rest);
        DataTable GetTable(RestInfo rest);
        DataTableData GetDataTableData(RestInfo restInfo,int pageSize,int currentPage);
        int CheckNewRest(int restID, SystemLog sl);
        int NoCheckRestCount();
        IList<CommendZoneInfo> GetCommendZoneList();
        IList<CommendZoneInfo> GetCommendZoneList1(int regionID,int zoneID);
        DataTable GetCommendRegionInfo();
        bool AppendCommendZone(int ZoneId);
        bool DeleteCommendZone(int ZoneId);
        /// <summary>
        /// Zone order is changed by a direction value, not by an absolute position.
        /// </summary>
        bool ChangeCommedZoneOrderNumber(int ZoneId, int Direction);
        /// <summary>
        /// All sub-zone calls take a CommendSubZoneInfo; the three writers return an int and the
        /// select returns a list.
        /// </summary>
        int RestCommendSubZoneAppend(CommendSubZoneInfo subZoneInfo);
        int RestCommendSubZoneUpdate(CommendSubZoneInfo subZoneInfo);
        int RestCommendSubZoneDelete(CommendSubZoneInfo subZoneInfo);
        IList<CommendSubZoneInfo> RestCommendSubZoneSelect(CommendSubZoneInfo subZoneInfo);
        /// <summary>
        /// Placing a restaurant in a recommendation zone is keyed by restaurant, zone and sub-zone
        /// ids; ChangeCommendRestPostion also takes a Type value.
        /// </summary>
        bool AppendCommendRestInfo(int RestId, int ZoneId,int SubZoneID);
        bool ChangeCommendRestPostion(int RestId, int ZoneId, int Type, int SubZoneId);
        bool DeleteCommendRestInfo(int RestId, int ZoneId,int subZoneID);
        CommendRestList GetCommendList(CommendRestParamters objParams);
        IList<RestMonthTopTenInfo> GetMonthTopTenList();
        RestMonthTopTenInfo GetMonthTopTenInfo(RestMonthTopTenInfo info);
        int UpdateStyleName(RestMonthTopTenInfo info);
        IList<RestTopInfo> GetNewTopList();
        IList<RestMapTopInfo> GetMapTopList();
        DataTable GetListByManager(int UserId, string RestName);
        IList<RestSimpleInfo> GetListByName(string Name);
        /// <summary>
        /// This overload takes an extra string of class ids beside the restaurant id.
        /// </summary>
        RestInfo GetInfo(int restId, string classIDsIn);
        RestInfo GetInfo(int restId);
        RestSimpleInfo GetSimpleInfo(int Id);
        void Shop2AreaAdd(shop2AreaInfo shop2Area);
        DataTable GetRestAreaByRestId(int restId);
        int GetChainRelationAmount(int mainRestID, int restID);
        int isRestNameExist(RestInfo restInfo);
        int SetMenuType(int restID,int userID,int menuType);
        void UpdateClickAmount(int restId);
        /// <summary>
        /// Chain relations link a main restaurant id to a sub-restaurant id; GetRelation can also
        /// filter by user id, or take a ChainRelationInfo and return DataTableData.
        /// </summary>
        int SetRelation(int mainRestID, int subRestID);
        int DeleteRelation(int mainRestID, int subRestID);
        DataTable GetRelation(int mainRestID, int subRestID, int userID);
        DataTableData GetRelation(ChainRelationInfo info);
        int IsRelationRest(int restID);
        /// <summary>
        /// Both searches take a parameter object and return their own list type.
        /// </summary>
        RestSearchListInfo GetSearchList(RestSearchParamInfo objParamInfo);
        RestMenuSearchInfoList RestMenuSearch(RestMenuSearchParamInfo paramInfo);
        DataTable GetRestSignUpHistory(int restId);
        DataTable GetUserRestHisotry(int restId);
    }
}
