/*
 * Writes CPS tracking records: a log entry of a URL and its source IP, and an order-attribution
 * row. Each call hands its arguments straight to an ICps data-access object and returns that
 * object's success flag.
 */
using sydania.IDAL;

namespace sydania.BLL
{
    public class Cps
    {
        /// <summary>
        /// Because this field is static, one data-access object is created when the type is first
        /// used, and all instances and threads share it.
        /// </summary>
        private static ICps DAL = sydania.DALFactory.DataAccess.CreateCps()
        ;

        public Cps()
        {
        }

        public bool AppendLogInfo(
            string Url
            , string FromIP
            )
        {
            return DAL.AppendLogInfo(
                Url
                , FromIP
            );
        }

        public bool AppendOrderInfo(
            int OrderId
            , int UserId
            , string WebsiteId
            , string EuId
            , string Result
            )
        {
            return DAL.AppendOrderInfo(
                OrderId
                , UserId
                , WebsiteId
                , EuId
                , Result
            );
        }
    }
}
