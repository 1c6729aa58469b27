/*
 * Business layer for member points: a member's totals, paged point details, the points granted on
 * registration, moving points between members, and setting restaurants' points ratio. Each method
 * forwards to one call on the IIntegral object from DataAccess.CreateIntegral and returns that
 * result unchanged.
 */
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    /// <summary>
    /// 会员积分
    /// </summary>
    public class Integral
    {
        private IIntegral dal = DataAccess.CreateIntegral();

        /// <summary>
        /// 获取会员的全部积分
        /// </summary>
        public IntegralInfo GetIntegralAll(int UserId)
        {
            return dal.GetIntegralAll(UserId);
        }

        /// <summary>
        /// 分页获取积分明细
        /// </summary>
        public DataTableData GetIntegralDetailPageData(IntegralDetailInfo integralDetailInfo, int pageSize, int currentPage)
        {
            return dal.GetIntegralDetailPageData(integralDetailInfo, pageSize, currentPage);
        }

        /// <summary>
        /// 获取注册赠送的积分
        /// </summary>
        public int GetRegIntegral()
        {
            return dal.GetRegIntegral();
        }

        /// <summary>
        /// 转移积分
        /// </summary>
        public bool MoveIntegral(int SourceUserId, int TargetUserId, int MoveIntegral, int integralClass, SystemLog sl)
        {
            // The SystemLog is handed to the data layer along with the transfer; nothing here
            // checks that the amount is positive or that the two users differ.
            return dal.MoveIntegral(SourceUserId, TargetUserId, MoveIntegral, integralClass, sl);
        }

        /// <summary>
        /// 设置餐厅的积分比例（餐厅Id用“,”隔开）
        /// </summary>
        public bool RestIntegralScale(string restIDs, long integral)
        {
            // restIDs goes through as a single string, for example "3,8,15"; it is not split or
            // checked here.
            return dal.RestIntegralScale(restIDs, integral);
        }
    }
}
