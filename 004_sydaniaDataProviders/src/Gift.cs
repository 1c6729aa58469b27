/*
 * Builds parameter sets from gift and gift-order models and hands them to stored procedures
 * through one SqlDataport held by each instance. The two read methods both call sp_gift_get: one
 * asks for a single page and the other for the full table. GiftOrderAdd sends an order's recipient
 * details, totals and item lists in one call and returns the procedure's scalar result.
 */
using System.Linq;
using System.Data;
using sydania.Model;

namespace sydania.DataProviders
{
    public class Gift : sydania.IDAL.IGift
    {
        /// <summary>
        /// 实例化对象
        /// </summary>
        private SqlDataport dp = new SqlDataport();

        #region IGift 成员

        public DataTableData GetGiftDataPage(GiftInfo giftInfo)
        {
            // The parameter list is cleared before this call is built. The @id sent here is the
            // fixed string "0", and the filter comes from the class, new, recommended, id list and
            // MyGift values.
            dp.ClearSqlPareamters();
            dp.addParamenters("@id", "0");
            dp.addParamenters("@classID", giftInfo.ClassID);
            dp.addParamenters("@isnew", giftInfo.IsNew);
            dp.addParamenters("@iscommend", giftInfo.IsCommend);
            dp.addParamenters("@idS", giftInfo.IDS);
            dp.addParamenters("@MyGift", giftInfo.MyGift);
            // PageSize and PageIndex go to the data port's paging call, not into the parameter
            // list.
            DataTableData datatable = dp.execSPGetPageDataTable("[sp_gift_get]", giftInfo.PageSize, giftInfo.PageIndex);
            return datatable;
        }

        public DataTable GetGiftTable(GiftInfo giftInfo)
        {
            // Unlike the paged query, this one sends the model's own ID and leaves out the new and
            // recommended filters.
            dp.addParamenters("@id", giftInfo.ID);
            dp.addParamenters("@classID", giftInfo.ClassID);
            dp.addParamenters("@idS", giftInfo.IDS);
            dp.addParamenters("@MyGift", giftInfo.MyGift);
            DataTable giftTable = dp.execSPGetDataTable("[sp_gift_get]");
            return giftTable;
        }

        public int GiftOrderAdd(GiftOrderInfo giftOrderInfo)
        {
            dp.addParamenters("@id", giftOrderInfo.ID);/*礼品订单id*/
            dp.addParamenters("@userID", giftOrderInfo.UserID);/*用户ID*/
            dp.addParamenters("@trueName", giftOrderInfo.TrueName);/*收件人姓名*/
            dp.addParamenters("@phone", giftOrderInfo.Phone);/*收件电话*/
            dp.addParamenters("@address", giftOrderInfo.Address);/*收件地址*/
            dp.addParamenters("@postCode", giftOrderInfo.PostCode);/*收件邮编*/
            dp.addParamenters("@note", giftOrderInfo.Note);/*备注*/
            dp.addParamenters("@sum", giftOrderInfo.Sum);/*礼品总金额*/
            dp.addParamenters("@giftTotalExpend", giftOrderInfo.TotalExpend);/*礼品消费总积分*/
            dp.addParamenters("@giftTotalSpread", giftOrderInfo.TotalSpread);
            dp.addParamenters("@idS", giftOrderInfo.IDS);/*礼品集id用“,”隔开*/
            dp.addParamenters("@amountS", giftOrderInfo.AmountS);/*礼品数量用“，”隔开*/
            dp.addParamenters("@UserValue", giftOrderInfo.UserValue);
            // The integer returned by sp_giftOrder_add is passed back to the caller unchanged.
            return dp.execSPScalar("sp_giftOrder_add");
        }
        #endregion
    }
}
