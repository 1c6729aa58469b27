/*
 * Static AjaxPro endpoints for client scripts: an upload file-extension check, today's orders for
 * the logged-in user, and a request to hasten an order. Both order methods ask for read-write
 * session access. Both return null when sydaniaUser.IsLogin() reports a negative value.
 */
using System;
using sydania.Utility;

namespace sydania.Web.App_Code
{
    public static class Common
    {
        /// <summary>
        /// 校正图片
        /// </summary>
        /// <param name="fileName"></param>
        [AjaxPro.AjaxMethod]
        public static int checkImgExt(string fileName)
        {
            // Returns 1 when CheckFileExt accepts the name against the uploadImageFileExt app
            // setting, and 0 otherwise, so the script gets a plain number.
            int rs = 0;
            sydania.BLL.UserUploadFile userUploadFile = new sydania.BLL.UserUploadFile();
            string fileExt = Global.GetApp("uploadImageFileExt");
            if (userUploadFile.CheckFileExt(fileName, fileExt))
            {
                rs = 1;
            }
            return rs;
        }
        /// <summary>
        /// 取得我今天的订单
        /// </summary>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public static sydania.Model.OrderInfo GetMyTodayOrder()
        {
            sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
            if (du.IsLogin() < 0)
            {
                return null;
            }
            
            sydania.BLL.Order order = new sydania.BLL.Order();

            // 取订单的参数：<已下订单(-3)> 明细订单(0) <今天(DateTime.Today)> 订餐订单(1) 默认排序(-1)
            int UserId = du.getUserID();
            // Both date bounds are DateTime.Today, so only the current day's orders for the
            // logged-in user's id are requested.
            sydania.Model.OrderInfo orderModel = order.GetGeneralList(0, 0, du.getUserID(), -3, 0, "", DateTime.Today, DateTime.Today, 1, -1);

            return orderModel;
        }        

        /// <summary>
        /// 使用会话状态 AjaxPro.HttpSessionStateRequirement.ReadWrite 催单
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="userContent"></param>
        /// <returns></returns>
        [AjaxPro.AjaxMethod(AjaxPro.HttpSessionStateRequirement.ReadWrite)]
        public static string AppendHastenOrder(int OrderID,string userContent)
        {
            try
            {
                sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
                if (du.IsLogin() < 0)
                {
                    return null;
                }
                sydania.BLL.Order order = new sydania.BLL.Order();
                int UserId = du.getUserID();

                string Remark = "";
                // Returns an empty string on success and the Remark written by the business layer
                // on refusal. Any exception is returned as its message. Callers can detect success
                // only by an empty result, and null means not logged in.
                if (order.AppendHastenOrder(OrderID,du.getUserID(), userContent,ref Remark))
                    return "";
                else
                    return Remark;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }            
        }
    }
}
