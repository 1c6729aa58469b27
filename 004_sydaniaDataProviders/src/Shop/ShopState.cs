/*
 * Data access for a shop's business state: a paged list, changing the state, reading the current
 * state and its display text, and business hours. Each method clears the shared SqlDataport's
 * parameters before adding its own and running one stored procedure. GetShopBusinessTimeObjList
 * reuses GetShopBusinessTimeTableList and maps its rows. getinfo and GetShopStateStr give default
 * values rather than null when there is no row.
 */
using System.Collections.Generic;
using System.Data;
using sydania.Model;
using sydania.Model.Shop;
using sydania.IDAL;

namespace sydania.DataProviders.Shop
{
    /// <summary>
    /// 商铺营业状态
    /// </summary>
    public class ShopState : IShopState
    {
        private SqlDataport dp = new SqlDataport();

        #region IShopState 成员

        /// <summary>
        /// 获取商铺营业状态列表（当前用户管理的商铺）
        /// </summary>
        public DataTableData GetShopStateList(ShopBusinessStateInfo objpram, int PageSize, int PageIndex)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@UserId", objpram.UserId);
            dp.addParamenters("@State", objpram.State);
            dp.addParamenters("@ShopName", objpram.ShopName);
            // Filters go as named parameters, while paging goes through execSPGetPageDataTable.
            return dp.execSPGetPageDataTable("sp_Shop_State_getList", PageSize, PageIndex);
        }

        /// <summary>
        /// 修改商铺营业状态
        /// </summary>
        /// <returns>>0 修改成功，-1 商铺不存在，-2 已有临时状态不能修改，-3 修改失败</returns>
        public int ChangShopState(string Content, string OreTime, int shopId, int state, int userid)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@Content", Content);
            dp.addParamenters("@OreTime", OreTime);
            dp.addParamenters("@ShopId", shopId);
            dp.addParamenters("@State", state);
            dp.addParamenters("@UserId", userid);
            // The scalar is returned raw, so the codes in the summary come straight from the
            // procedure.
            return dp.execSPScalar("sp_Shop_State_change");
        }

        /// <summary>
        /// 获取商铺的营业状态，没有记录时各项为默认值
        /// </summary>
        public ShopBusinessStateInfo getinfo(int shopid)
        {
            // Built before the query so that a missing row still returns an object whose fields
            // keep their default values.
            ShopBusinessStateInfo info = new ShopBusinessStateInfo();
            dp.ClearSqlPareamters();
            dp.addParamenters("@ShopId", shopid);
            DataRow dr = dp.execSPGetDataRow("sp_Shop_State_getInfo");
            if (dr != null)
            {
                // BusinessState goes through int.Parse, so a null value in that column throws.
                info.State = int.Parse(dr["BusinessState"].ToString());
                info.Content = dr["Content"].ToString();
                // The RestoreTime column is copied into the RestroeTime property as text.
                info.RestroeTime = dr["RestoreTime"].ToString();
            }
            return info;
        }

        /// <summary>
        /// 获取商铺的营业时段
        /// </summary>
        public DataTable GetShopBusinessTimeTableList(ShopBusinessTimeinfo objShop)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@ShopId", objShop.ShopId);
            return dp.execSPGetDataTable("sp_Shop_BusinessTime_getList");
        }

        /// <summary>
        /// 获取商铺的营业时段列表
        /// </summary>
        public IList<ShopBusinessTimeinfo> GetShopBusinessTimeObjList(ShopBusinessTimeinfo objShop)
        {
            IList<ShopBusinessTimeinfo> list = new List<ShopBusinessTimeinfo>();
            DataTable dt = GetShopBusinessTimeTableList(objShop);
            // A null table gives an empty list, never null.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ShopBusinessTimeinfo info = new ShopBusinessTimeinfo();
                    // ShopId comes from the argument, not the row, and StartClock is the only
                    // field read from each row.
                    info.ShopId = objShop.ShopId;
                    // float.Parse uses the current culture, so the decimal separator in StartClock
                    // must match it; for example, "8.5" parses as 8.5 under a culture that uses a
                    // dot.
                    info.StartClock = float.Parse(dr["StartClock"].ToString());
                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// 获取商铺当前的营业状态文字（营业中、休息中、已售完、暂停业…）
        /// </summary>
        public string GetShopStateStr(int shopId)
        {
            dp.ClearSqlPareamters();
            dp.addParamenters("@ShopId", shopId);
            DataRow dr = dp.execSPGetDataRow("sp_Shop_State_getStateStr");
            // No row gives an empty string.
            if (dr == null)
                return string.Empty;
            // The text is read from the first column of the row by position, not by name.
            return dr[0].ToString();
        }

        #endregion
    }
}
