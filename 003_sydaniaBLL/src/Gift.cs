/*
 * Business layer for points gifts: paged and unpaged gift lookups and redeeming a gift by adding a
 * gift order. Each method forwards its argument to one call on the IGift object from
 * DataAccess.CreateGift and returns that result unchanged.
 */
using System.Data;
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    /// <summary>
    /// 积分礼品
    /// </summary>
    public class Gift
    {
        private IGift dal = DataAccess.CreateGift();

        /// <summary>
        /// 分页获取礼品
        /// </summary>
        public DataTableData GetGiftDataPage(GiftInfo giftInfo)
        {
            return dal.GetGiftDataPage(giftInfo);
        }

        /// <summary>
        /// 获取礼品
        /// </summary>
        public DataTable GetGiftTable(GiftInfo giftInfo)
        {
            return dal.GetGiftTable(giftInfo);
        }

        /// <summary>
        /// 兑换礼品（添加礼品订单）
        /// </summary>
        public int GiftOrderAdd(GiftOrderInfo giftOrderInfo)
        {
            return dal.GiftOrderAdd(giftOrderInfo);
        }
    }
}
