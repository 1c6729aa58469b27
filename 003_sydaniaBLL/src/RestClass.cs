/*
 * Returns the shop category table from one data object that is created once for the type and
 * shared by all RestClass instances. Nothing is filtered or cached here.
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
    public class RestClass
    {
        private static readonly sydania.IDAL.IRestClass dal = sydania.DALFactory.DataAccess.CreateRestClass();

        /// <summary>
        /// 获取店铺分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetTable()
        {
            return dal.GetTable();
        }
    }
}
