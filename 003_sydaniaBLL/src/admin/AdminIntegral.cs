/*
 * Business layer for managing the points store: the member points rule, gifts, and gift orders.
 * Every method forwards its arguments to one call on a data-access object obtained from
 * DataAccess.CreateAdminUser and returns the result unchanged. The SystemLog arguments on write
 * operations are passed through, so any logging happens in the data layer.
 */
using System;
using System.Data;
using System.Collections.Generic;
using sydania.Model;
using sydania.IDAL.admin;

namespace sydania.BLL.admin
{
    /// <summary>
    /// 积分商城管理（礼品、礼品订单、会员积分规则）
    /// </summary>
    public class AdminIntegral
    {
        /// <summary>
        /// The factory call for this field is CreateAdminUser, and every integral, gift and
        /// gift-order call below goes through it.
        /// </summary>
        IAdminUser dal = sydania.DALFactory.DataAccess.CreateAdminUser();

        #region 会员积分规则

        public IntegralRateInfo RegUserIntegralRateSelect()
        {
            return dal.RegUserIntegralRateSelect();
        }

        public bool RegUserIntegralRateUpdate(IntegralRateInfo IRI, SystemLog sl)
        {
            return dal.RegUserIntegralRateUpdate(IRI, sl);
        }

        #endregion

        #region 礼品

        public DataRow getGiftTotalCount()
        {
            return dal.getGiftTotalCount();
        }

        public IList<GiftInfo> GiftInfoSelect(int id, int classid)
        {
            // This overload filters by gift id and class id and returns typed GiftInfo objects,
            // while the GiftInfoParam overload returns a raw DataSet.
            return dal.GiftInfoSelect(id, classid);
        }

        public DataSet GiftInfoSelect(GiftInfoParam param)
        {
            return dal.GiftInfoSelect(param);
        }

        public bool GiftInfoAdd(GiftInfo GI, SystemLog sl)
        {
            return dal.GiftInfoAdd(GI, sl);
        }

        public bool GiftInfoUpdate(GiftInfo GI, SystemLog sl)
        {
            return dal.GiftInfoUpdate(GI, sl);
        }

        /// <summary>
        /// 修改礼品状态（name为状态字段名：iscommend、isdelete、isShow）
        /// </summary>
        public int GiftUpState(int id, int state, string name)
        {
            // name is passed through as a field name with no check here against the three names in
            // the summary.
            return dal.GiftUpState(id, state, name);
        }

        public bool GiftInfoDelete(GiftInfo GI, SystemLog sl)
        {
            return dal.GiftInfoDelete(GI, sl);
        }

        #endregion

        #region 礼品订单

        public IList<GiftOrderInfo> GiftOrderInfoSelete(giftOrderInfoParam param)
        {
            return dal.GiftOrderInfoSelete(param);
        }

        public bool GiftOrderInfoUpdate(GiftOrderInfo GOI, SystemLog sl)
        {
            return dal.GiftOrderInfoUpdate(GOI, sl);
        }

        /// <summary>
        /// 获取未处理的礼品订单数
        /// </summary>
        public int GetUntreatedrecordCount(int Sign, DateTime StartDate, DateTime EndDate, string email)
        {
            // The sign, date range and email go to the data layer untouched; this layer does not
            // check that StartDate comes before EndDate.
            return dal.GetUntreatedrecordCount(Sign, StartDate, EndDate, email);
        }

        #endregion
    }
}
