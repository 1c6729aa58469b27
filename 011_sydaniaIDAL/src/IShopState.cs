/*
 * Declares data access for shop business states and business times: a paged state list, changing a
 * shop's state with content, time and the acting user, a single state lookup, business-time rows
 * as a table or an object list, and the state as a string.
 */
using System.Data;
using System.Collections.Generic;
using sydania.Model;
using sydania.Model.Shop;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for shop business states and business times.
    /// </summary>
    public interface IShopState
    {
        DataTableData GetShopStateList(ShopBusinessStateInfo objpram, int PageSize, int PageIndex);
        int ChangShopState(string Content, string OreTime, int shopId, int state, int userid);
        ShopBusinessStateInfo getinfo(int shopid);
        DataTable GetShopBusinessTimeTableList(ShopBusinessTimeinfo objShop);
        IList<ShopBusinessTimeinfo> GetShopBusinessTimeObjList(ShopBusinessTimeinfo objShop);
        string GetShopStateStr(int shopId);
    }
}
