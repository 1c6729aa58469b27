/*
 * Data access for admin users: login lookup, login logging, order and review counts, and a
 * dashboard summary. The stored procedure calls add parameters to one SqlDataport kept for the
 * life of the instance and pass them with getSqlParameters. GetData instead sends a T-SQL batch
 * with the user id written into its text.
 */
using System;
using System.Linq;
using System.Text;
using sydania.IDAL;
using sydania.Utility;
using System.Data;
using sydania.Model;
namespace sydania.DataProviders
{
    public class UserManageWSR : IUserManageWSR
    {
        /// <summary>
        /// Holds the procedure name set by userLogin or wsrUserLog_add. The two count methods use
        /// local variables of the same name instead.
        /// </summary>
        private string sp = "";
        private SqlDataport dp = new SqlDataport();
        /// <summary>
        /// 后台用户登录
        /// </summary>
        /// <param name="userInfo">{UserName:用户名}</param>
        /// <returns>返回datarow(state:用户状态)/null</returns>
        public DataRow userLogin(UserInfo userInfo)
        {
            sp = "sp_wsrUser_getPassword";
            if (userInfo.UserName.IndexOf('@') > -1)
            {
                dp.addParamenters("@email", userInfo.UserName);
            }
            else
            {
                dp.addParamenters("@userName", userInfo.UserName);
            }
            DataRow userLoginResult = dp.execSPGetDataRow(sp, dp.getSqlParameters());
            return userLoginResult;
        }

        /// <summary>
        /// 记录管理员登录日志
        /// </summary>
        /// <returns>无返回</returns>
        public void wsrUserLog_add(UserInfo userInfo)
        {
            sp = "sp_wsrUserLog_add";
            dp.addParamenters("@userName", userInfo.UserName);
            dp.addParamenters("@IP", userInfo.Ip);
            // The scalar result is discarded.
            dp.execSPScalar(sp, dp.getSqlParameters());
        }
        /// <summary>
        /// 按状态获取用户的订单数量
        /// </summary>
        /// <param name="userInfo">{userID：用户id}</param>
        /// <param name="state">检查的状态：
        /// 0：确认中（此状态这时餐厅要确认订单服务，非确认20钟确认则变为审核中（管理员操作））--这时数据库状态为0，查询出来的是处理标识2
        /// 1：订位中 --餐厅客服开始跟客人联系订位时
        /// 2：完成预订 --管理员确定客户到餐厅后为完成处理，同时也表示此单已完成服务
        /// 3：失败 --管理员更改餐厅处理订单失败的才是失败，如餐厅指定时间无位则成为失败
        /// 4：取消 --客户自己点击取消的则为取消订单
        /// </param>
        /// <returns>订单数量</returns>
        public int order_getAmountFromState(UserInfo userInfo, int state)
        {
            // This local hides the sp field, so the field keeps its earlier value.
            string sp = "sp_wsrUserOrder_getAmountFromState";
            // The state and the user id are sent as text.
            dp.addParamenters("@state", state.ToString());
            dp.addParamenters("@userID", userInfo.UserId.ToString());
            int result = dp.execSPScalar(sp, dp.getSqlParameters());
            return result;
        }

        /// <summary>
        /// 检查商家点评
        /// </summary>
        /// <param name="userInfo">{userID：用户id}</param>
        /// <param name="auditing">审核状态</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>点评数量</returns>
        public int ShopComments_getAmountFromAuditing(UserInfo userInfo, int auditing, string startTime, string endTime)
        {
            // The time bounds are passed through unchanged, with the audit status and user id as
            // text. The scalar count is returned.
            string sp = "sp_wsrUserShopComments_getFromAuditing";
            dp.addParamenters("@startTime", startTime);
            dp.addParamenters("@endTime", endTime);
            dp.addParamenters("@auditing", auditing.ToString());
            dp.addParamenters("@userID", userInfo.UserId.ToString());
            int result = dp.execSPScalar(sp, dp.getSqlParameters());


            return result;
        }

        /// <summary>
        /// 取得等待处理订单及新评论（未实现，始终返回0）
        /// </summary>
        /// <returns>
        /// int：0
        /// </returns>
        public int userOrderSiteMenuOrder_getCount(UserInfo userInfo, int state)
        {


            return 0;

        }


        /// <summary>
        /// 得到管理员相关信息
        /// </summary>
        public DataSet GetData(UserInfo userInfo)
        {
            // The user id is an int concatenated into the batch, so it needs no quoting.
            StringBuilder sql = new StringBuilder();
            // With a positive user id, the batch returns one row of order, comment, complaint and
            // notice counters summed from tbl_rest_manager. It covers every non-deleted restaurant
            // with sclassid 3 that the user owns (tbl_restaurant.userID) or is linked to
            // (tbl_restUser). UNION drops duplicates, so a restaurant in both lists counts once,
            // and isnull turns empty sums into 0. With a user id of 0 or less, that select does
            // not run. SET NOCOUNT ON keeps row-count messages out of the reply.
            sql.Append(@"
                declare @userid int
                declare @from int
                set @userid="+userInfo.UserId+@"
                set @from=1
                SET NOCOUNT ON;
                if @userid > 0
                begin
	                --with t as
	                select
		                isnull(sum(WaitOrderOld),0)as WaitOrderOld,isnull(sum(WaitOrderPre),0)as WaitOrderPre,isnull(sum(waitorder),0)as WaitOrder,
		                isnull(sum(OverOrder),0) as OverOrder,isnull(sum(CancelOrder),0) as CancelOrder
		                ,isnull(sum(falseOrder),0) as FalseOrder,isnull(sum(newmessage),0) as newmessage,isnull(sum(finecommend),0)as finecommend,
		                isnull(sum(middlecommend),0) as middlecommend,isnull(sum(badcommend),0) as badcommend,isnull(sum(usercomplain),0) as usercomplain,
		                isnull(sum(newnotice),0) as newnotice,isnull(sum(oldnotice),0) as oldnotice,
		                isnull(sum(noticing),0) as noticing
	                from tbl_rest_manager with(nolock)
		                inner join 
	                    (
		                    SELECT id as restid  FROM tbl_restaurant with(nolock) WHERE userID=@userid   UNION  SELECT restID FROM tbl_restUser with(nolock) WHERE userID=@userid
	                    ) as t
                        on t.restid=tbl_rest_manager.restid
		                inner join tbl_restaurant as rest on rest.id=tbl_rest_manager.restid
	                where rest.isdelete=0 and rest.sclassid=3
                end
	                if @from = 0
	                begin
	                select count(*) as stateCount,state from
	                (
	                select dbo.f_getShopBusinessStateStr(id) as state from tbl_restaurant with(nolock)
	                where (id in (select restid from tbl_restUser with(nolock) where userid=@userid
	                and restid in(select id from tbl_restaurant with(nolock) where state =1 and sclassId =3 and isdelete = 0))
	                or userid = @userid )
	                and state = 1 and sclassid = 3 and isdelete = 0
	                ) as t group by state
	                end");
            return dp.getDataSetResult(sql.ToString());

        }

    }
}
