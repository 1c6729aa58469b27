/*
 * Two read-only calls on service stored procedures, both through the dp field. GetServiceDt
 * returns the whole data set for a user. GetRestList returns one table for a user and a number
 * sent as @set.
 */
using System.Data;
using sydania.IDAL;
using System.Data.SqlClient;

namespace sydania.DataProviders
{
	public class ServiceRest:IServiceRest
    {
        SqlDataport dp = new SqlDataport();
        /// <summary>
        /// 初始化休闲服务主体数据
        /// </summary>
        /// <param name="userid">入驻户主体的ID</param>
        /// <returns>包含8张通用Photo表中的记录与分类数据</returns>
        public System.Data.DataSet GetServiceDt(int userid)        {
            dp.addParamenters("@userid", userid);          
            // The bracketed procedure name is passed as written.
            DataSet ds=dp.execSPGetDataSet("[dp_GetServerMain]");
            return ds;
        }
        /// <summary>
        /// 搜索主体
        /// </summary>
        /// <param name="userid">搜索的用户的ID</param>
        /// <param name="num">搜索的条件</param>
        /// <returns>返回搜索对应的分类的主体</returns>
        public DataTable GetRestList(int userid,int num) {
            // The num argument is sent as @set.
            dp.addParamenters("@set", num);
            dp.addParamenters("@UserId",userid);
            return dp.execSPGetDataTable("dp_ServiceMain_List");
        }

    }
}
