using System.Data;
using sydania.Model.Shop;
using sydania.IDAL.Shop;
using sydania.DALFactory;

namespace sydania.BLL.Shop
{
    /// <summary>
    /// 商家的配送区域表 BLL
    /// </summary>
    public class DeliverArea
    {
        /// <summary>
        /// 释放或设置用于 IDeliverArea <see cref="IDeliverArea"/>
        /// </summary>
        private IDeliverArea _DAL = DataAccess.CreateShopDeliverArea();

        /// <summary>
        /// 获取配送区域相关参数列表
        /// </summary>
        /// <param name="objParamtersInfo">配送区域参数类</param>
        /// <returns>返回配送区域列表</returns>
        public DeliverAreaListInfo GetList(DeliverAreaParamtersInfo objParamtersInfo)
        {
            // Each DeliverArea object creates its own data-access instance when it is constructed.
            // Every method here only forwards to it.
            return _DAL.GetList(objParamtersInfo);
        }

        /// <summary>
        /// 获取指定配送区域的活动参数和配送费用
        /// </summary>
        /// <param name="ShopId">需要获取配送区域参数的商家ID</param>
        /// <param name="AreaId">需要获取配送参数的配送区域ID</param>
        /// <returns>返回配送区域参数类</returns>
        public DeliverAreaInfo GetDeliveTimeandMoney(int ShopId, int AreaId)
        {
            return _DAL.GetDeliveTimeandMoney(ShopId, AreaId);
        }

        /// <summary>
        /// 根据区域ID判断该区域是否在该商店的配送区域里
        /// </summary>
        /// <param name="ShopId">需要判断的商店ID</param>
        /// <param name="AreaId">需要判断的区域ID</param>
        /// <returns>返回该区域是否在该商店的配送区域里</returns>
        public bool IsInByAreaId(int ShopId, int AreaId)
        {
            return _DAL.IsInByAreaId(ShopId, AreaId);
        }

        /// <summary>
        /// 获取指定商铺已经配送的区域总数
        /// </summary>
        /// <param name="ShopId">指定商铺ID</param>
        /// <returns>返回配送区域列表</returns>
        public DeliverAreaListInfo GetDeliveAreaCount(int ShopId)
        {
            // Despite the name, this returns a list object, not a number.
            return _DAL.GetDeliveAreaCount(ShopId);
        }

        /// <summary>
        /// 获取指定商铺尚未配送的区域，分页
        /// </summary>
        /// <param name="prm">查询参数类</param>
        /// <returns>返回配送区域列表</returns>
        public DataTable GetNoInShopDeliverArea(NotInDeliverAreaParamtersInfo prm)
        {
            return _DAL.GetNoInShopDeliverArea(prm);
        }

        /// <summary>
        /// 添加配送区域
        /// </summary>
        /// <param name="info">传入用于添加数据的实体类</param>
        /// <returns>返回是否添加成功</returns>
        public int DeliverAreaAdd(DeliverAreaInfo info)
        {
            return _DAL.DeliverAreaAdd(info);
        }

        /// <summary>
        /// 删除配送区域
        /// </summary>
        /// <param name="id">areaIds 1,2,3</param>
        /// <returns>2:处理成功；1:已有配送不能删除；0:处理失败</returns>
        public int DeliverAreaDelete(string id)
        {
            // id is a comma-separated list of area ids, such as "1,2,3". Only 2 means success. 1
            // means an area already has deliveries and cannot be deleted, and 0 means the call
            // failed.
            return _DAL.DeliverAreaDelete(id);
        }

        /// <summary>
        /// 获取商铺已配送区域
        /// </summary>
        /// <param name="shopId">指定商铺id</param>
        /// <returns>返回配送总数</returns>
        public int DeliverAreaTotalCount(int shopId)
        {
            // This overload returns the count itself. The two-argument overload instead returns -1
            // while the limit is not reached.
            return _DAL.DeliverAreaTotalCount(shopId);
        }
        /// <summary>
        /// 判断是否超过可配送区域数
        /// </summary>
        /// <param name="shopId">商家ID</param>
        /// <param name="allowAreaCount">可配送区域数</param>
        /// <returns>-1 未超过 否则 不能添加</returns>
        public int DeliverAreaTotalCount(int shopId, int allowAreaCount)
        {
            // -1 means more areas may still be added. Any other value means adding must be
            // refused, so test for -1, not for a positive value.
            return _DAL.DeliverAreaTotalCount(shopId, allowAreaCount);
        }

        /// <summary>
        /// Get newly added shops in specified area
        /// </summary>
        /// <param name="areaId">AreaID</param>
        /// <param name="num">Number to show</param>
        /// <returns></returns>
        public DataTable GetNewAreaShop(int areaId, int num)
        {
            // num caps how many shops are shown and is passed unchanged. The same holds for
            // GetTopAreaShop.
            return _DAL.GetNewAreaShop(areaId, num);
        }

        /// <summary>
        /// Get top-ordering shop in specified area
        /// </summary>
        /// <param name="areaId">AreaID</param>
        /// <param name="num">Number to show</param>
        /// <returns></returns>
        public DataTable GetTopAreaShop(int areaId, int num)
        {
            return _DAL.GetTopAreaShop(areaId, num);
        }
    }
}
