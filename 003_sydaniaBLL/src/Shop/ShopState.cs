using System.Data;
using System.Web;

using sydania.Model;
using sydania.Model.Shop;
using sydania.IDAL;
using sydania.DALFactory;
using System.Collections.Generic;

namespace sydania.BLL.Shop
{
    /// <summary>
    /// 商铺营业状态管理类
    /// </summary>
    public class ShopState
    {
        private IShopState shopstate = DataAccess.CreateShopState();

        /// <summary>
        /// 获取商铺营业状态列表
        /// </summary>
        /// <param name="objpram">商铺营业状态查询参数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">页码</param>
        /// <returns>商铺营业状态DataTableData</returns>
        public DataTableData GetShopStateList(ShopBusinessStateInfo objpram, int PageSize, int PageIndex)
        {
            // PageSize and PageIndex go to the data layer unchanged, so it decides whether pages
            // count from 0 or 1.
            return shopstate.GetShopStateList(objpram, PageSize, PageIndex);
        }

        /// <summary>
        /// 修改商铺营业状态
        /// </summary>
        /// <param name="Content">营业状态说明</param>
        /// <param name="OreTime">超时营业时间长度</param>
        /// <param name="shopId">商铺ID</param>
        /// <param name="state">营业状态</param>
        /// <param name="userid">用户ID</param>
        /// <returns>>0/修改成功，此时返回值为插入的记录数/，
        /// -1/商铺不存在，
        /// -2/已有临时状态不能修改，
        /// -3/修改失败</returns>
        public int ChangShopState(string Content, string OreTime, int shopId, int state, int userid)
        {
            // Check the sign of the result. A positive value is the number of inserted records. -1
            // means the shop does not exist, -2 means an existing temporary state blocks the
            // change, and -3 means the update failed.
            return shopstate.ChangShopState(Content, OreTime, shopId, state, userid);
        }

        /// <summary>
        /// 获取商铺临时的营业状态相关数据
        /// </summary>
        /// <param name="shopid">商铺ID</param>
        /// <returns>商铺营业状态</returns>
        public ShopBusinessStateInfo getinfo(int shopid)
        {
            // Returns only the temporary business-state data for the shop, not the regular state.
            return shopstate.getinfo(shopid);
        }

        /// <summary>
        /// 获取营业时段信息
        /// </summary>
        /// <param name="objShop">商铺营业时段实体类</param>
        /// shopId[int] 必填，商铺ID；cate[int] 0:餐馆，1:水果，2:鲜花；businessTime[int] 必填，营业时段ID；week[int] 必填，w=周,a=周末, b=每周, c=周日, d=周一, e=周二, f=周三, g=周四, h=周五, i=周六
        /// <returns>返回营业时段列表</returns>
        public DataTable GetShopBusinessTimeTableList(ShopBusinessTimeinfo objShop)
        {
            // shopId, businessTime and week must be set on objShop. GetShopBusinessTimeObjList
            // takes the same object and returns typed items instead of a DataTable.
            return shopstate.GetShopBusinessTimeTableList(objShop);
        }

        /// <summary>
        /// 获取营业时段信息
        /// </summary>
        /// <param name="objShop">商铺营业时段实体类</param>
        /// shopId[int] 必填，商铺ID；cate[int] 0:餐馆，1:水果，2:鲜花；businessTime[int] 必填，营业时段ID；week[int] 必填，w=周,a=周末, b=每周, c=周日, d=周一, e=周二, f=周三, g=周四, h=周五, i=周六
        /// <returns>返回营业时段列表</returns>
        public IList<ShopBusinessTimeinfo> GetShopBusinessTimeObjList(ShopBusinessTimeinfo objShop)
        {
            return shopstate.GetShopBusinessTimeObjList(objShop);
        }

        /// <summary>
        /// 根据shopId获取商铺营业状态
        /// </summary>
        /// <param name="shopId">商铺ID</param>
        /// <returns>shopId+comma+businessState</returns>
        public string GetShopStateStr(int shopId)
        {
            // The result is shopId and businessState joined by a comma, so split on ',' to read
            // the state.
            return shopstate.GetShopStateStr(shopId);
        }
    }
}
