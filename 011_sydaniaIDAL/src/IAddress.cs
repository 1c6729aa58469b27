/*
 * Declares the address data contract, which mixes untyped DataTable and DataRow results with typed
 * models such as AddressInfo and StandardAreaListInfo. Most lookups take an AddressInfo as their
 * filter, so one model object carries the query keys for the province, city, region, zone and area
 * tables alike.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for delivery addresses, buildings and standard areas.
    /// </summary>
    public interface IAddress
    {
        int AddInfo(AddressInfo addressInfo);
        AddressInfo GetAreaInfo(int areaId, int userId);
        int AreaDelete(int areaId,int state);
        DataTable GetAreaTable(AddressInfo address);
        /// <summary>
        /// Paged form of GetAreaTable: pageSize and currentPage pick the slice, and the result
        /// comes back as DataTableData instead of a bare DataTable.
        /// </summary>
        DataTableData GetAreaData(AddressInfo address,int pageSize,int currentPage);
        DataTable GetCityTable(AddressInfo address);
        DataTable GetRegionTable(AddressInfo address);
        DataTable GetZoneTable(AddressInfo address);
        DataTable GetProvinceTable(AddressInfo address);
        StandardAreaListInfo GetStandardAreaList(StandardAreaParamInfo objParamInfo);
        StandardAreaListInfo GetAllStandardAreaList(StandardAreaParamInfo objParamInfo);
        /// <summary>
        /// Dates arrive as strings rather than DateTime, so their parsing and format are left to
        /// the implementer.
        /// </summary>
        DataTableData AreaParentIDSelect(AddressInfo address,string keyWord,string startTime,string endTime,int pageSize,int currPage,int stand);
        DataTable AreaStandSelect(AddressInfo address, string keyWord, string startTime, string endTime);
        int AreaParentIDUpdate(AddressInfo address);
        int SetAreaPhoto(int AreaId,int PhotoId);
        StandardAreaInfo GetStandardAreaInfo(int AreaId);
        DataTableData GetOrderBuildingList(AddressInfo address, int orderType, int orderState, string startTime, string endTime, int pageSize, int pageIndex, string sortStr, int type);
        /// <summary>
        /// Takes the same filters as GetOrderBuildingList without paging or sorting and returns a
        /// single DataRow.
        /// </summary>
        DataRow GetOrderBuildingTotal(AddressInfo address, int orderType, int orderState, string startTime, string endTime,int type);
        AddressInfoList GetAddressInfoList(AddressInfo info);
        int CheckAreaName(AddressInfo addressInfo);
        int UpdateBuildingState(AddressInfo Ai);
        int UpdateBuildingName(AddressInfo Ai);
        int UpdateBuildingAddress(AddressInfo addressInfo);
        DataTable GetOrderAreaList(GeneralOrderParamsInfo info);
    }
}
