/*
 * Forwards admin edits of the location hierarchy to the data layer: provinces, cities, regions,
 * zones, buildings and building types. Each method passes its entity or ids to one IAdminUser
 * object and returns the result unchanged. Selects return entity lists, and add, update and delete
 * return an int. No checks, parsing or caching happen here, so null entities and unknown ids reach
 * the data layer as given.
 */
using System.Collections.Generic;
using sydania.Model;
using sydania.IDAL.admin;
using sydania.DALFactory;

namespace sydania.BLL.admin
{
    /// <summary>
    /// 区域设置
    /// </summary>
    public class Regional
    {
        /// <summary>
        /// Each Regional object creates its own data-layer instance; methods share nothing else, so
        /// they can be called in any order.
        /// </summary>
        private readonly IAdminUser dal = DataAccess.CreateAdminUser();

        #region Province 省份

        #region ProvinceSelect

        /// <summary>
        /// 省份选择列表
        /// </summary>
        /// <param name="id">小于0代表全部</param>
        /// <returns>省份实体列表</returns>
        public IList<Province> ProvinceSelect(int id)
        {
            // id passes unchanged, so zero, negative and unknown values are all left to the data
            // layer.
            return dal.ProvinceSelect(id);
        }
        #endregion ProvinceSelect
        #region ProvinceAdd

        /// <summary>
        /// 省份添加
        /// </summary>
        /// <param name="pv">省份实体类</param>
        public int ProvinceAdd(Province pv)
        {
            // The int from the data layer is returned as is; this class does not read it, so the
            // caller must check it.
            return dal.ProvinceAdd(pv);
        }
        #endregion ProvinceAdd

        #region ProvinceUpdate

        /// <summary>
        /// 省份编辑
        /// </summary>
        /// <param name="pv">省份实体类</param>
        public int ProvinceUpdate(Province pv)
        {
            // Takes the whole entity, not just an id, and returns the data layer's int unread.
            return dal.ProvinceUpdate(pv);
        }
        #endregion ProvinceUpdate

        #region ProvinceDelete

        /// <summary>
        /// 省份删除
        /// </summary>
        /// <param name="pv">省份实体类</param>
        public int ProvinceDelete(Province pv)
        {
            // The whole entity is passed for deletion, not only its id.
            return dal.ProvinceDelete(pv);
        }
        #endregion ProvinceDelete
        #endregion Province

        #region City 城市

        #region CitySelect

        /// <summary>
        /// 城市选择列表
        /// </summary>
        /// <param name="provinceID">省份ID</param>
        /// <returns>城市实体列表</returns>
        public IList<City> CitySelect(int provinceID)
        {
            // Each select adds one more parent id: cities take the province, regions the province
            // and city, zones the province, city and region.
            return dal.CitySelect(provinceID);
        }
        #endregion CitySelect
        #region CityAdd

        /// <summary>
        /// 城市添加
        /// </summary>
        /// <param name="cy">城市实体类</param>
        public int CityAdd(City cy)
        {
            // The entity is passed as given; the returned int is not inspected here.
            return dal.CityAdd(cy);
        }
        #endregion CityAdd

        #region CityUpdate

        /// <summary>
        /// 城市编辑
        /// </summary>
        /// <param name="cy">城市实体类</param>
        public int CityUpdate(City cy)
        {
            return dal.CityUpdate(cy);
        }
        #endregion CityUpdate

        #region CityDelete

        /// <summary>
        /// 城市删除
        /// </summary>
        /// <param name="cy">城市实体类</param>
        public int CityDelete(City cy)
        {
            // The whole City entity is passed for deletion.
            return dal.CityDelete(cy);
        }
        #endregion CityDelete
        #endregion City

        #region Region 区域

        #region RegionSelect

        /// <summary>
        /// 区域选择列表
        /// </summary>
        /// <param name="provinceID">省份ID</param>
        /// <returns>区域实体列表</returns>
        public IList<Region> RegionSelect(int provinceID, int cityID)
        {
            // cityID goes along with provinceID, though the param list above names only the
            // province.
            return dal.RegionSelect(provinceID, cityID);
        }
        #endregion RegionSelect
        #region RegionAdd

        /// <summary>
        /// 区域添加
        /// </summary>
        /// <param name="rg">区域实体类</param>
        public int RegionAdd(Region rg)
        {
            return dal.RegionAdd(rg);
        }
        #endregion RegionAdd

        #region RegionUpdate

        /// <summary> 
        /// 区域编辑
        /// </summary>
        /// <param name="rg">区域实体类</param>
        public int RegionUpdate(Region rg)
        {
            return dal.RegionUpdate(rg);
        }
        #endregion RegionUpdate

        #region RegionDelete

        /// <summary>
        /// 区域删除
        /// </summary>
        /// <param name="rg">区域实体类</param>
        public int RegionDelete(Region rg)
        {
            return dal.RegionDelete(rg);
        }
        #endregion RegionDelete
        #endregion Region
        #region Zone 商圈

        #region ZoneSelect

        /// <summary>
        /// 商圈选择列表
        /// </summary>
        /// <param name="provinceID">省份ID</param>
        /// <returns>商圈实体列表</returns>
        public IList<Zone> ZoneSelect(int provinceID, int cityID, int RegionID)
        {
            // Three parent ids are passed in province, city, region order.
            return dal.ZoneSelect(provinceID, cityID, RegionID);
        }
        #endregion ZoneSelect
        #region ZoneAdd

        /// <summary>
        /// 商圈添加
        /// </summary>
        /// <param name="zn">商圈实体类</param>
        public int ZoneAdd(Zone zn)
        {
            return dal.ZoneAdd(zn);
        }
        #endregion ZoneAdd

        #region ZoneUpdate

        /// <summary> 
        /// 商圈编辑
        /// </summary>
        /// <param name="zn">商圈实体类</param>
        public int ZoneUpdate(Zone zn)
        {
            return dal.ZoneUpdate(zn);
        }
        #endregion ZoneUpdate

        #region ZoneDelete

        /// <summary>
        /// 商圈删除
        /// </summary>
        /// <param name="zn">商圈实体类</param>
        public int ZoneDelete(Zone zn)
        {
            return dal.ZoneDelete(zn);
        }
        #endregion ZoneDelete
        #endregion Zone

        #region AddressInfo 楼宇信息

        #region BuildingSelect

        /// <summary>
        /// 楼宇信息选择列表
        /// </summary>
        /// <param name="provinceID">省份ID</param>
        /// <returns>楼宇信息实体列表</returns>
        public IList<AddressInfo> BuildingSelect(string AreaName, int provinceID, int cityID, int RegionID, int ZoneID)
        {
            // The AreaName text comes first, then the four parent ids; none of them is checked
            // here.
            return dal.BuildingSelect(AreaName, provinceID, cityID, RegionID, ZoneID);
        }
        #endregion BuildingSelect
        
        #region BuildingAdd

        /// <summary>
        /// 楼宇信息添加
        /// </summary>
        /// <param name="Ai">楼宇信息实体类</param>
        public int BuildingAdd(AddressInfo Ai)
        {
            // Buildings and building types both use AddressInfo; this call goes to the building
            // insert.
            return dal.BuildingAdd(Ai);
        }
        #endregion BuildingAdd

        #region BuildingUpdate

        /// <summary> 
        /// 楼宇信息编辑
        /// </summary>
        /// <param name="Ai">楼宇信息实体类</param>
        public int BuildingUpdate(AddressInfo Ai)
        {
            return dal.BuildingUpdate(Ai);
        }
        #endregion BuildingUpdate

        #region BuildingDelete

        /// <summary>
        /// 楼宇信息删除
        /// </summary>
        /// <param name="Ai">楼宇信息实体类</param>
        public int BuildingDelete(AddressInfo Ai)
        {
            // The whole AddressInfo entity is passed for deletion.
            return dal.BuildingDelete(Ai);
        }
        #endregion BuildingDelete
        #endregion AddressInfo

        #region BuildingClass 楼宇类型

        #region BuildingClassSelect

        /// <summary>
        /// 楼宇类型选择列表
        /// </summary>
        /// <param name="BuildingClassID">楼宇类型ID</param>
        /// <returns>楼宇类型信息实体列表</returns>
        public IList<AddressInfo> BuildingClassSelect(int BuildingClassID)
        {
            // Building types come back as AddressInfo entities, the same model used for buildings.
            return dal.BuildingClassSelect(BuildingClassID);
        }
        #endregion BuildingClassSelect

        #region BuildingClassAdd

        /// <summary>
        /// 楼宇类型添加
        /// </summary>
        /// <param name="Ai">楼宇类型实体类</param>
        public int BuildingClassAdd(AddressInfo Ai)
        {
            // Same AddressInfo model as BuildingAdd, but sent to the building-type add.
            return dal.BuildingClassAdd(Ai);
        }
        #endregion BuildingClassAdd

        #region BuildingClassUpdate

        /// <summary> 
        /// 楼宇类型编辑
        /// </summary>
        /// <param name="Ai">楼宇类型实体类</param>
        public int BuildingClassUpdate(AddressInfo Ai)
        {
            return dal.BuildingClassUpdate(Ai);
        }
        #endregion BuildingClassUpdate

        #region BuildingClassDelete

        /// <summary>
        /// 楼宇类型删除
        /// </summary>
        /// <param name="Ai">楼宇类型实体类</param>
        public int BuildingClassDelete(AddressInfo Ai)
        {
            // Same entity type as BuildingDelete, but sent to the building-type delete.
            return dal.BuildingClassDelete(Ai);
        }
        #endregion BuildingClassDelete
        #endregion BuildingClass
    }
}
