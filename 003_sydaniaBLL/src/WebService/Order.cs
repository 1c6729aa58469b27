/*
 * Provides the current-order listing for the web-service side. It passes a GeneralOrderParamsInfo
 * straight to the order data object's WSGetGeneralList and returns the DataSet unchanged.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL.WebService
{
    public class Order
    {
        /// <summary>
        /// This is an instance field, so each Order gets its own data object from the factory.
        /// </summary>
        private IOrder dalOrder = DataAccess.CreateOrder();

        #region wap index
        
        #region 当前订单list

        /// <summary>
        /// 当前订单list
        /// </summary>
        /// <returns></returns>
        public DataSet WSGetGeneralList(GeneralOrderParamsInfo objParamInfo)
        {
            return dalOrder.WSGetGeneralList(objParamInfo);
        } 
        #endregion
        
        #endregion
    }
}
