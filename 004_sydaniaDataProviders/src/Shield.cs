/*
 * Manages blocked IP addresses through one stored procedure, sp_shieldIP_manage, whose @opera
 * value (find, get, add or delete) picks the action; every method sends both @opera and @IP on the
 * instance's shared SqlDataport.
 */
using System.Data;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// Shield的摘要说明
    /// </summary>
    public class Shield : IShield
    {
        private SqlDataport dp = new SqlDataport();
        public Shield()
        {
        }



        /// <summary>
        /// ip是否存在
        /// </summary>
        public int ShieldIPFind(string IP)
        {
            dp.addParamenters("@opera", "find");
            dp.addParamenters("@IP", IP);
            // Returns the procedure's scalar unchanged; how it signals a found address is decided
            // by the procedure.
            int result = dp.execSPScalar("[sp_shieldIP_manage]");
            return result;
        }

        /// <summary>
        /// 返回全部的屏蔽IP
        /// 如果有数据，其列为 ID 与 IP
        /// </summary>
        public DataTable ShieldIPGetTable()
        {
            dp.addParamenters("@opera", "get");
            // The get action still sends @IP, as an empty string, so the procedure receives both
            // parameters on every call.
            dp.addParamenters("@IP", "");
            DataTable dt = null;
            dt = dp.execSPGetDataTable("[sp_shieldIP_manage]");
            return dt;
        }

        /// <summary>
        /// 添加屏蔽IP
        /// </summary>
        /// <param name="IP">字符串类型参数</param>
        public void ShieldIPAdd(string IP)
        {
            dp.addParamenters("@opera", "add");
            dp.addParamenters("@IP", IP);
            // Add and delete run through execSP and return nothing, so callers get no result to
            // check.
            dp.execSP("sp_shieldIP_manage");
        }

        /// <summary>
        /// 把屏蔽IP删除
        /// </summary>
        public void ShieldIPDelete(string IP)
        {
            dp.addParamenters("@opera", "delete");
            dp.addParamenters("@IP", IP);
            dp.execSP("sp_shieldIP_manage");
        }


    }
}
