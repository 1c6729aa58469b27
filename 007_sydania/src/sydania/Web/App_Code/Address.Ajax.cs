/*
 * Exposes AjaxPro methods for cascading address pickers. Each call takes the id chosen at one
 * level and returns the DataTable for the next level: province to city, city to region, region to
 * zone, and zone or region to area. Each method fills a new AddressInfo with only the filter
 * fields it needs and passes it to a business-layer query. All other AddressInfo fields keep their
 * defaults.
 */
using System.Data;

namespace sydania.Web.App_Code
{
    public class Address
    {
        private sydania.BLL.Address address = new sydania.BLL.Address();
        /// <summary>
        /// 获得城市列表
        /// </summary>
        /// <param name="provinceId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public DataTable GetCity(int provinceId)
        {
            sydania.Model.AddressInfo addressInfo = new sydania.Model.AddressInfo();
            addressInfo.ProvinceId = provinceId;
            // Only ProvinceId is set, so the result depends on that single filter.
            return address.GetCityTable(addressInfo);
        }

        /// <summary>
        /// 获得商圈列表
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public DataTable GetRegion(int cityId)
        {
            sydania.Model.AddressInfo addressInfo = new sydania.Model.AddressInfo();
            addressInfo.CityId = cityId;
            return address.GetRegionTable(addressInfo);
        }

        /// <summary>
        /// 获得片区列表
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public DataTable GetZone(int regionId)
        {
            sydania.Model.AddressInfo addressInfo = new sydania.Model.AddressInfo();
            addressInfo.RegionId = regionId;
            return address.GetZoneTable(addressInfo);
        }

        /// <summary>
        /// 获得地区列表
        /// </summary>
        /// <param name="zoneId"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public DataTable GetArea(int zoneId, int buildingClassId, int state)
        {
            // Areas can be filtered by zone here or by region in GetAreaByRegionID. Both go
            // through GetAreaTable and differ only in which id field is set. The state number is
            // passed as text, so 1 becomes "1".
            sydania.BLL.Address Address = new sydania.BLL.Address();
            sydania.Model.AddressInfo addressInfo = new sydania.Model.AddressInfo();
            addressInfo.ZoneId = zoneId;
            addressInfo.AreaClassId = buildingClassId;
            addressInfo.AreaState = state.ToString();
            return Address.GetAreaTable(addressInfo);
        }

        /// <summary>
        /// 通过RegionId获得地区列表
        /// </summary>
        /// <param name="regionID"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod]
        public DataTable GetAreaByRegionID(int regionID, int buildingClassID, int state)
        {
            // Uses the same building-class and state filters as GetArea, with RegionId in place of
            // ZoneId.
            sydania.BLL.Address address = new sydania.BLL.Address();
            sydania.Model.AddressInfo addressInfo = new sydania.Model.AddressInfo();
            addressInfo.RegionId = regionID;
            addressInfo.AreaClassId = buildingClassID;
            addressInfo.AreaState = state.ToString();
            return address.GetAreaTable(addressInfo);
        }
    }
}
