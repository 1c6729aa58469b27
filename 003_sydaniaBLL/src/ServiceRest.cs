/*
 * Reads a user's service settings as a DataSet and a shop list for that user, forwarding each call
 * to an IServiceRest object held per instance.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{
    public class ServiceRest
    {
        private readonly sydania.IDAL.IServiceRest dal = sydania.DALFactory.DataAccess.CreateServiceRest();
        /// <summary>
        /// 得到服务设置状态
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet GetServiceDt(int userid)
        {
            return dal.GetServiceDt(userid);
        }
        public DataTable GetRestList(int userid,int num)
        {
            // num is forwarded unchanged with the user id, and no range check is made here.
            return dal.GetRestList(userid, num);
        }
    }
}
