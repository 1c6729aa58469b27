// Stand-in for the SMS/MMS gateway client. The gateway cannot be had here, so nothing is sent:
// both methods return "-1", the result the caller (sydania.BLL.Order.sendSMS) records as a
// failed send.
using System;
using sydania.Model;

namespace sydania.BLL.Comm
{
    /// <summary>
    /// 短信、彩信发送（替身：不发送，返回"-1"）
    /// </summary>
    public class Mobile
    {
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="mobile">手机号码</param>
        /// <param name="message">短信内容</param>
        /// <param name="id">发送记录ID</param>
        /// <returns>"-1"：未发送</returns>
        public string sendSMS(string mobile, string message, string id)
        {
            return "-1";
        }

        /// <summary>
        /// 发送彩信
        /// </summary>
        /// <param name="info">彩信内容</param>
        /// <returns>"-1"：未发送</returns>
        public string sendMMS(WtsmsInfo info)
        {
            return "-1";
        }
    }
}
