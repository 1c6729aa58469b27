/*
 * Business layer for addresses: province, city, region and zone lookups, building records,
 * standard buildings, and building statistics for orders. Each method except the two-argument
 * GetStandardAreaList forwards its arguments to exactly one call on the address data-access object
 * and returns that result unchanged, with no checks of its own. Each Address instance gets its own
 * data-access object when it is constructed and keeps no other state, so calls can come in any
 * order.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    /// <summary>
    /// 省、城市、区域、商圈和楼宇
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Created once per Address instance through the DataAccess factory; every method below
        /// reads it and none replaces it.
        /// </summary>
        private IAddress dal = DataAccess.CreateAddress();

        #region 省、城市、区域、商圈

        /// <summary>
        /// 获取全部省份
        /// </summary>
        public DataTable GetProvinceTable()
        {
            // Passes a freshly constructed AddressInfo, so only that type's default field values
            // reach the query; the caller cannot narrow the province list.
            return dal.GetProvinceTable(new AddressInfo());
        }

        /// <summary>
        /// City, region and zone lookups take the caller's AddressInfo as is, so the rows returned
        /// depend entirely on which fields the caller has set.
        /// </summary>
        public DataTable GetCityTable(AddressInfo address)
        {
            return dal.GetCityTable(address);
        }

        public DataTable GetRegionTable(AddressInfo address)
        {
            return dal.GetRegionTable(address);
        }

        public DataTable GetZoneTable(AddressInfo address)
        {
            return dal.GetZoneTable(address);
        }

        #endregion

        #region 楼宇

        public int AddInfo(AddressInfo addressInfo)
        {
            return dal.AddInfo(addressInfo);
        }

        public int CheckAreaName(AddressInfo addressInfo)
        {
            return dal.CheckAreaName(addressInfo);
        }

        public AddressInfo GetAreaInfo(int areaId, int userId)
        {
            return dal.GetAreaInfo(areaId, userId);
        }

        public int AreaDelete(int areaId, int state)
        {
            return dal.AreaDelete(areaId, state);
        }

        public DataTable GetAreaTable(AddressInfo address)
        {
            return dal.GetAreaTable(address);
        }

        /// <summary>
        /// Paging values go straight to the data layer; this layer does not check that pageSize or
        /// currentPage are positive.
        /// </summary>
        public DataTableData GetAreaData(AddressInfo address, int pageSize, int currentPage)
        {
            return dal.GetAreaData(address, pageSize, currentPage);
        }

        public AddressInfoList GetAddressInfoList(AddressInfo info)
        {
            return dal.GetAddressInfoList(info);
        }

        public int UpdateBuildingState(AddressInfo Ai)
        {
            return dal.UpdateBuildingState(Ai);
        }

        public int UpdateBuildingName(AddressInfo Ai)
        {
            return dal.UpdateBuildingName(Ai);
        }

        public int UpdateBuildingAddress(AddressInfo addressInfo)
        {
            return dal.UpdateBuildingAddress(addressInfo);
        }

        public int SetAreaPhoto(int AreaId, int PhotoId)
        {
            return dal.SetAreaPhoto(AreaId, PhotoId);
        }

        #endregion

        #region 标准楼宇

        /// <summary>
        /// 获取商家配送区域内的标准楼宇列表
        /// </summary>
        public StandardAreaListInfo GetStandardAreaList(StandardAreaParamInfo objParamInfo)
        {
            return dal.GetStandardAreaList(objParamInfo);
        }

        /// <summary>
        /// 获取标准楼宇列表
        /// </summary>
        /// <param name="IsAll">true 全部标准楼宇，false 只取商家配送区域内的楼宇</param>
        public StandardAreaListInfo GetStandardAreaList(StandardAreaParamInfo objParamInfo, bool IsAll)
        {
            // IsAll true goes to GetAllStandardAreaList; false takes the same path as the
            // one-argument overload, so GetStandardAreaList(p) and GetStandardAreaList(p, false)
            // give the same result.
            if (IsAll)
                return dal.GetAllStandardAreaList(objParamInfo);
            return dal.GetStandardAreaList(objParamInfo);
        }

        public StandardAreaInfo GetStandardAreaInfo(int AreaId)
        {
            return dal.GetStandardAreaInfo(AreaId);
        }

        /// <summary>
        /// All seven arguments, stand included, are passed through untouched; their meaning is
        /// decided by the data layer.
        /// </summary>
        public DataTableData AreaParentIDSelect(AddressInfo address, string keyWord, string startTime, string endTime, int pageSize, int currPage, int stand)
        {
            return dal.AreaParentIDSelect(address, keyWord, startTime, endTime, pageSize, currPage, stand);
        }

        public DataTable AreaStandSelect(AddressInfo address, string keyWord, string startTime, string endTime)
        {
            return dal.AreaStandSelect(address, keyWord, startTime, endTime);
        }

        public int AreaParentIDUpdate(AddressInfo address)
        {
            return dal.AreaParentIDUpdate(address);
        }

        #endregion

        #region 订单楼宇

        public DataTableData GetOrderBuildingList(AddressInfo address, int orderType, int orderState, string startTime, string endTime, int pageSize, int pageIndex, string sortStr, int type)
        {
            return dal.GetOrderBuildingList(address, orderType, orderState, startTime, endTime, pageSize, pageIndex, sortStr, type);
        }

        /// <summary>
        /// Takes the same filter arguments as GetOrderBuildingList but without pageSize, pageIndex
        /// or sortStr, so both can be called with identical filter values to get the page rows and
        /// a single summary row.
        /// </summary>
        public DataRow GetOrderBuildingTotal(AddressInfo address, int orderType, int orderState, string startTime, string endTime, int type)
        {
            return dal.GetOrderBuildingTotal(address, orderType, orderState, startTime, endTime, type);
        }

        public DataTable GetOrderAreaList(GeneralOrderParamsInfo info)
        {
            return dal.GetOrderAreaList(info);
        }

        #endregion
    }
}
