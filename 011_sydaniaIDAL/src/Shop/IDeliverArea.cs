/*
 * Declares the data-access operations that an implementation must provide for shop delivery areas,
 * keyed by shop and area ids: lookups, counts, adding and deleting, and lists of shops by area,
 * some of them returned as untyped DataTable.
 */
using System.Data;
using sydania.Model.Shop;
namespace sydania.IDAL.Shop
{
    /// <summary>
    /// Data access for shop delivery areas.
    /// </summary>
    public interface IDeliverArea
    {
        DeliverAreaListInfo GetList(DeliverAreaParamtersInfo objParamtersInfo);
        bool IsInByAreaId(int ShopId, int AreaId);
        DeliverAreaInfo GetDeliveTimeandMoney(int ShopId, int AreaId);
        DeliverAreaListInfo GetDeliveAreaCount(int ShopId);
        DataTable GetNoInShopDeliverArea(NotInDeliverAreaParamtersInfo prm);
        int DeliverAreaAdd(sydania.Model.Shop.DeliverAreaInfo info);
        int DeliverAreaDelete(string id);
        int DeliverAreaTotalCount(int shopId);
        int DeliverAreaTotalCount(int shopId,int allowAreaCount);
        DataTable GetNewAreaShop(int areaId, int num);
        DataTable GetTopAreaShop(int areaId, int num);
    }
}
