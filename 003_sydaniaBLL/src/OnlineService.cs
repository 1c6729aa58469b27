/*
 * Passes online customer-message calls straight to the data-access object from DataAccess and adds
 * no checks, so each result is exactly what that layer returns.
 */
using System.Data;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.Utility;
using sydania.Model;

namespace sydania.BLL
{
	/// <summary>
	/// 在线客服操作逻辑层
	/// </summary>
	public class OnlineService
	{
        /// <summary>
        /// Created once when the type is first used and shared by every instance, so the empty
        /// constructor holds no state.
        /// </summary>
        private readonly static IOnlineService dal = DataAccess.CreateOnlineService();
  		
		public OnlineService()
		{}

        /// <summary>
        /// 提交客户意见
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public DataTable OnlineServiceMsgAdd(sydania.Model.OnlineServiceMsgInfo info)
        {
            return dal.OnlineServiceMsgAdd(info);
        }
        /// <summary>
        /// 客户意见表
        /// </summary>
        /// <returns></returns>
        public DataTable OnlineServiceMsgGet(sydania.Model.OnlineServiceMsgInfo info)
        {
            return dal.OnlineServiceMsgGet(info);
        }
        /// <summary>
        /// 意见总条数
        /// </summary>
        /// <returns></returns>
        public int OnlineServiceMsgGetAmount(sydania.Model.OnlineServiceMsgInfo info)
        {
            return dal.OnlineServiceMsgGetAmount(info);
        }
	}
}
