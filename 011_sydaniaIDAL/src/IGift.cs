using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for gifts and gift orders.
    /// </summary>
    public interface IGift
    {
        DataTableData GetGiftDataPage(GiftInfo giftInfo);
        DataTable GetGiftTable(GiftInfo giftInfo);
        int GiftOrderAdd(GiftOrderInfo giftOrderInfo);
    }
}
