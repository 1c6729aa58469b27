/*
 * Records CPS data through two stored procedures: one logs an incoming URL with its source IP, and
 * one stores an order's website and Eu identifiers with a result text. Each method reports true
 * only when the procedure's scalar result is greater than zero.
 */
using sydania.Model;
using sydania.IDAL;
using sydania.Utility;
namespace sydania.DataProviders
{
    public class Cps : ICps
    {
        /// <summary>
        /// Shared by both methods; each adds its parameters here and then runs its procedure.
        /// </summary>
        private SqlDataport _DP = new SqlDataport();
        /// <summary>
        /// 添加Cps日记
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="FromIP"></param>
        /// <returns></returns>
        public bool AppendLogInfo(string Url, string FromIP)
        {
            this._DP.addParamenters("@Url", Url);
            this._DP.addParamenters("@FromIP", FromIP);

            // A scalar of zero or less gives false, and any positive value gives true.
            if (this._DP.execSPScalar("sp_Cps_Log_append") > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 添加订单返回信息
        /// </summary>
        /// <param name="OrderId"></param>
        /// <param name="UserId"></param>
        /// <param name="WebsiteId"></param>
        /// <param name="EuId"></param>
        /// <param name="Result"></param>
        /// <returns></returns>
        public bool AppendOrderInfo(int OrderId, int UserId, string WebsiteId, string EuId, string Result)
        {
            this._DP.addParamenters("@OrderId", OrderId);
            this._DP.addParamenters("@UserId", UserId);
            this._DP.addParamenters("@WebsiteId", WebsiteId);
            this._DP.addParamenters("@EuId", EuId);
            this._DP.addParamenters("@Result", Result);

            // The same rule as AppendLogInfo: true only for a positive scalar from the order
            // procedure.
            if (this._DP.execSPScalar("sp_Cps_Order_append") > 0)
                return true;
            return false;
        }
    }
}
