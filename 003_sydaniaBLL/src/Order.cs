/*
 * Business rules for meal orders, built around one data-access object from the factory, to which
 * most methods simply forward. GetSMSInfo joins the general order, the restaurant's intro data and
 * the common or suite-menu order details into one message text. sendSMS builds on that text and
 * logs each send attempt before and after sending. UpdateOrderState changes an order's state and,
 * when the store reports a confirmed order with a referrer, emails that referrer about reward
 * points. AppendHastenOrder checks the order's state, its delivery time and a ten-minute interval
 * before it records a request to hurry the meal.
 */
using System;
using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.BLL.Comm;
using System.Data;

using sydania.DataProviders;
using System.Web;
using sydania.BLL.admin;
using sydania.BLL;



namespace sydania.BLL
{
    /// <summary>
    /// 普通订单业务逻辑类
    /// </summary>
    public class Order
    {
        /// <summary>
        /// Created once per Order instance by the DataAccess factory; every database read and write
        /// in this class goes through this one field.
        /// </summary>
        private IOrder dal = DataAccess.CreateOrder();

        public int isSend(int orderID, int sel)
        {
            // GetSMSInfo calls this with sel set to 0 to fill SMSInfo.IsSend; other sel values are
            // only passed through.
            return dal.isSend(orderID, sel);
        }

        public SMSInfo GetSMSInfo(int orderID)
        {

            // Builds the SMS view of an order by reading the general order first and then the
            // detail record that matches its OrderType, so the general record must exist before
            // any detail lookup.
            SMSInfo p=new SMSInfo ();
            GeneralOrderInfo go=dal.GetGeneralOrderInfo(orderID);
           
            Rest r = new Rest();
            RestInfo ri = new RestInfo();
            // The restaurant is loaded by the order's RestId only to copy IntroInfo.ColorMobile
            // onto the result.
            ri = r.GetInfo(go.RestId);
            p.ColorMobile = ri.IntroInfo.ColorMobile;
           
            p.OrderID = go.OrderId;
            p.RestName = go.RestName;
            p.Mobile = go.Mobile;
            p.Content = go.OrderContent;
            // OrderType 1 takes Address and DeliverTime from the common-order record, and 2 from
            // the suite-menu record; any other type leaves both at whatever a new SMSInfo holds.
            if(go.OrderType == 1)
            {
                CommonOrderInfo co = dal.GetCommonOrderInfo(orderID);
                p.Address = co.Address;
                p.DeliverTime = co.DeliverDate;
                 
            }
            else if(go.OrderType == 2)
            {
                SuiteMenuOrderInfo smo = dal.GetSuiteMenuOrderInfo(orderID);
                p.Address = smo.Address;
                p.DeliverTime = smo.DeliverDate;

            }
            string msg = "";
            // Each field sits in parentheses on its own line: order number, name, phone, address,
            // delivery date in the "yy年MM月dd日" format, delivery time as "HH:mm", content, and the
            // total followed by 元.
            msg = "订单号(" + go.OrderId.ToString() + ")\n姓名(" + go.Name + ")\n电话(" + go.Phone;
            msg += ")\n地址(" + p.Address + ")\n送餐日期(" + p.DeliverTime.ToString("yy年MM月dd日") + ")\n送餐时间(" + p.DeliverTime.ToString("HH:mm");
            msg += ")\n内容(" + go.OrderContent;
            msg += ")\n合计(" + go.Total.ToString() + "元)";
            
            // A note is appended only when its trimmed length is more than 1, so a
            // single-character note is dropped; &nbsp; entities become spaces before the final
            // trim.
            if (go.Note.Trim().Length > 1) msg += "\n备注(" + go.Note.Replace("&nbsp;", " ").Trim() + ")";
            p.Message = msg;
            p.IsSend = isSend(orderID, 0);
            return p;
        }

        public string sendSMS(SMSInfo sInfo )
        {
            // SendClass 1 sends a text message and 2 sends a multimedia message; any other value
            // returns an empty string before anything is read or logged.
            if (sInfo.SendClass != 1 && sInfo.SendClass != 2) return "";
            // The freshly built order message supplies the mobile number and text whenever the
            // caller leaves them empty.
            SMSInfo p = GetSMSInfo(sInfo.OrderID);
            if (p == null) return "";
            string result = "-1";
            int id = 0;

            SMSHistoryInfo sh = new SMSHistoryInfo();
            sh.OrderID = sInfo.OrderID;
            // Length is read directly, so the caller's Mobile and Message must be non-null; an
            // empty string picks the generated value.
            if (sInfo.Mobile.Length > 0) sh.Mobile = sInfo.Mobile; else sh.Mobile = p.Mobile;
            if (sInfo.Message.Length > 0) sh.Message = sInfo.Message; else sh.Message = p.Message;
            sh.Result = -1;
            sh.UserID = new admin.AdminUser().getUserID();
            // ClassID is stored as SendClass minus 1, so a text message is logged as 0 and a
            // multimedia message as 1.
            sh.ClassID = sInfo.SendClass -1;
            // The history row is written once before sending, with Result -1, so that the id it
            // returns can be handed to the text-message sender as its third argument.
            id = dal.SMSHistoryAdd(sh);
            Mobile m = new Mobile();
            if (sInfo.SendClass == 1)
            {
                result =m.sendSMS(sh.Mobile, sh.Message, id.ToString());
            }
            else if (sInfo.SendClass == 2)
            {
                WtsmsInfo ws = new WtsmsInfo();
                ws.Mobile = sh.Mobile;
                ws.SmsTitle = "饭盒网订单";
                ws.Content = sh.Message;
                ws.OrderID = sInfo.OrderID.ToString();
                result = m.sendMMS(ws);
            }
            // The second SMSHistoryAdd carries the id from the first call together with the send
            // outcome.
            sh.ID = id;
            try
            {
                // A numeric result string is stored as an integer; any string that does not parse
                // leaves Result at -1, while the raw string is still returned to the caller.
                sh.Result = int.Parse(result);
            }
            catch
            {
                sh.Result = -1;
            }
            id = dal.SMSHistoryAdd(sh);
            return result;
        }

        public DataTableData SMSHistoryGetTable(SMSHistoryInfo smsHistoryInfo)
        {
            return dal.SMSHistoryGetTable(smsHistoryInfo);
        }

        public int SMSStatusAdd(SMSStatusInfo info)
        {
            return dal.SMSStatusAdd(info);
        }

        public DataTableData SMSStatusGetTable(SMSStatusInfo info)
        {
            return dal.SMSStatusGetTable(info);
        }

        public DataTable SMSStatusGet(SMSStatusInfo info)
        {
            return dal.SMSStatusGet(info);
        }

        public int SMSStatusGetCount(SMSStatusInfo info)
        {
            DataTable t = dal.SMSStatusGet(info);
            // Counts the rows that SMSStatusGet returns, and reports 0 when the table is null.
            if (t != null) return t.Rows.Count; else return 0;
        }

        public int SMSStatusUpdateState(SMSStatusInfo info)
        {
            return dal.SMSStatusUpdateState(info);
        }

        #region --Order--

        public DataTable GetLastOrderRest(int userID,int limit)
        {
            return dal.GetLastOrderRest(userID,limit);
        }

        public OrderInfo GetTodayListByUserId(int UserId)
        {
            return dal.GetTodayListByUserId(UserId);
        }
        public DataRow GetActiveIntegral(DateTime deliverdate)
        {
            return dal.GetActiveIntegral(deliverdate);
        }

        public bool UpdateOrderState(int OrderId, int State, int OrderType)
        {
            // Dr[0] set to "1" marks success, and only then do columns 1 and 2 matter for the
            // referral email.
            DataRow Dr = dal.UpdateCommonOrderStateReturnDataRow(OrderId, State, OrderType - 1); //0为公共餐,1.为自由搭配餐
            //推荐用户积分
            if (State == 1 && Dr[0].ToString() == "1")
            {
                // Both columns hold comma-separated lists, and only their first entries are used:
                // for "12,34" and "5,3", SendEmail receives "12" and "5". The email's return value
                // is not checked, so a failed mail does not change the result.
                if (Dr[1].ToString() != "" && Dr[2].ToString() != "")
                {
                    string[] users = Dr[1].ToString().Split(',');                   
                    string[] ints = Dr[2].ToString().Split(',');
                    SendEmail(users[0], ints[0]);
                }
            }
            // The result depends only on Dr[0], whatever happened with the referral email.
            if (Dr[0].ToString() == "1")
            {
                return true;
            }
            else
            {
                
                return false;
            }
        }
        public string SendEmail(string userid, string intn)
        {
            // Loads the referring user by id and sends that user an HTML mail naming their
            // nickname and the points earned; the service phone, QQ and MSN values are read from
            // application settings through Global.GetApp.
            UserInfo objinfo = new UserInfo();
            User objU = new User();
            objinfo = objU.GetUserInfo(userid);
            string mailContent = string.Empty;

            string email = objinfo.Email;

            
            string serverURL="http://" + HttpContext.Current.Request.ServerVariables["http_host"].ToString().Trim() + HttpContext.Current.Request.ServerVariables["script_name"];

            int startNum = serverURL.LastIndexOf("/");
            if(startNum>0)
            {
                serverURL = serverURL.Substring(0, startNum);
            }
            else
            {
                serverURL = "http://" + HttpContext.Current.Request.ServerVariables["http_host"].ToString();
            }
             

            mailContent = "亲爱的饭盒用户" + objinfo.NickName + "： <br />您推荐的用户在饭盒订餐成功，您会获得推广积分" + intn + "分<br/>"
                + "如有问题请与饭盒网客服联系<br/>网址：<a href='http://www.meal-order.example'> www.meal-order.example </a> <br />"
                + "客服电话：" + sydania.Utility.Global.GetApp("phone")
                + "<br/>客服QQ：" + sydania.Utility.Global.GetApp("qq") + "<br/>客服MSN：" + sydania.Utility.Global.GetApp("msn") + "<br/>";
            //自定义一个MailClient实例
            MailClient _mailClient = new MailClient();
            //使用MailClient.Send方法发送邮件
            if (_mailClient.Send(email, "饭盒网——客户通知！", mailContent, true))
            {
                // Returns "1" on success; on failure the error is logged and the caller gets the
                // error text followed by the recipient's email address.
                return "1";
            }
            else
            {
                errorCatchLog.Record(_mailClient.ErrorMessage, "兑换工资回执");
                return _mailClient.ErrorMessage + objinfo.Email;

            }
            
        }

        public bool UpdateCommonOrderState(int OrderId, int State)
        {

            // OrderType 1 selects the common-order path; UpdateOrderState turns it into 0 for the
            // data layer.
            return UpdateOrderState(OrderId, State, 1);
        }

        public bool UpdateSuiteMenuOrderState(int OrderId, int State)
        {
            // OrderType 2 selects the suite-menu path, passed on to the data layer as 1.
            return UpdateOrderState(OrderId, State, 2);
        }

        public bool CancelCommonOrder(int OrderId)
        {
            return dal.CancelCommonOrder(OrderId);
        }

        public bool CancelSuiteMenuOrder(int OrderId)
        {
            return dal.CancelSuiteMenuOrder(OrderId);
        }

        public OrderInfo GetListByUserId(int UserId, DateTime BeginDeliverDate, DateTime EndDeliverDate)
        {
            return dal.GetListByUserId(UserId, BeginDeliverDate, EndDeliverDate);
        }

        public OrderInfo GetLatestListByUserId(int UserId)
        {
            return dal.GetLatestListByUserId(UserId);
        }

        public OrderInfo GetReservationListByUserId(int UserId)
        {
            return dal.GetReservationListByUserId(UserId);
        }

        #endregion

        #region --GeneralOrder--

        public GeneralOrderInfo GetGeneralOrderInfo(int OrderId)
        {
            return dal.GetGeneralOrderInfo(OrderId);
        }

        public CommonOrderInfo GetCommonOrderInfo(int OrderId)
        {
            return dal.GetCommonOrderInfo(OrderId);
        }

        public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
        {
            return dal.GetSuiteMenuOrderInfo(OrderId);
        }

        public OrderInfo GetTodayGeneralListByRestId(int RestId, int UserId, int State, int PageIndex, int PageSize)
        {
            DateTime Today = System.DateTime.Now;
            // Today's list passes DateTime.Now, time of day included, as both the start and the
            // end of the delivery range, leaving the data layer to compare those values.
            return dal.GetGeneralListByRestId(RestId, UserId, State, string.Empty, Today, Today, PageIndex, PageSize);
        }

        public OrderInfo GetReservationGeneralListByRestId(int RestId, int UserId, int State, int PageIndex, int PageSize)
        {
            DateTime Tomorrow = System.DateTime.Now.AddDays(1);
            // Reservations start from the current time plus one day and pass null as the end, so
            // the range has no upper bound.
            return dal.GetGeneralListByRestId(RestId, UserId, State, string.Empty, Tomorrow, null, PageIndex, PageSize);
        }

        public OrderInfo GetSearchGeneralListByRestId(int RestId, int UserId, int State, DateTime BeginDeliverDate, DateTime EndDeliverDate, int PageIndex, int PageSize)
        {
            return dal.GetGeneralListByRestId(RestId, UserId, State, string.Empty, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize);
        }

        public OrderInfo GetBuyerGeneralListByRestId(int UserId, string Name, int PageIndex, int PageSize)
        {
            // A buyer search passes RestId 0, State -3 and null for both dates, leaving only the
            // user and the name as filters.
            return dal.GetGeneralListByRestId(0, UserId, -3, Name, null, null, PageIndex, PageSize);
        }

        public DataSet GetGeneralListDataSet(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize,int sAreaId)
        {
            return dal.GetGeneralListDataSet(RestId, RestUserId, UserId, State, OrderId, Name, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize, sAreaId);
             
        }


        public DataSet GetGeneralListDataSet(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize)
        {
            return dal.GetGeneralListDataSet(RestId, RestUserId, UserId, State, OrderId, Name, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize);

        }

        public OrderInfo GetGeneralList(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize,int sAreaid)
        {
            return dal.GetGeneralList(RestId, RestUserId, UserId, State, OrderId, Name, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize, sAreaid);
        }
        /// <summary>
        /// 餐厅查询其它餐厅的订单
        /// </summary>
        /// <param name="RestId">餐厅</param>
        /// <param name="RestUserId">购买者id</param>
        /// <param name="UserId">餐厅管理员ID</param> 
        /// <param name="State"></param>
        /// <param name="OrderId">订单号</param>
        /// <param name="Name"></param>
        /// <param name="BeginDeliverDate">开始时间</param>
        /// <param name="EndDeliverDate">结束时间</param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param> 
        /// <returns></returns>
        public OrderInfo GetGeneralList(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate ,int PageIndex, int PageSize)
        {
            return dal.GetGeneralList(RestId, RestUserId, UserId, State, OrderId, Name, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize);
        }



        public OrderInfo GetGeneralList(GeneralOrderParamsInfo objParamInfo)
        {
            return dal.GetGeneralList(objParamInfo);
        }

        /// <summary>
        /// 按客户名查询，当userType为0时，客户名为餐厅名
        /// </summary> 
        /// <param name="UserType">用户类型 餐厅/客户</param>
        /// <param name="CustomerName"></param>
        /// <returns></returns>
        public DataTable GetCustomerList(int UserType, string CustomerName)
        {
            return dal.GetCustomerList(UserType, CustomerName);
        }

        /// <summary>
        /// 用于填充订单的界面
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public GeneralOrderInfo GetLastGeneralOrderInfo(int UserId)
        {
            return dal.GetLastGeneralOrderInfo(UserId);
        }

        /// <summary>
        /// 根据条件获取订单统计信息
        /// </summary>
        /// <param name="UserId">用户ID</param>
        /// <param name="RestId">餐厅ID</param>
        /// <param name="BeginDeliverDate">起始送餐日期(等于)</param>
        /// <param name="EndDeliverDate">结束送餐日期(等于)</param>
        /// <returns></returns>
        public OrderSumInfo GetOrderSumInfo(int areaId, int UserId, int RestId, DateTime? BeginDeliverDate, DateTime? EndDeliverDate)
        {
            return dal.GetOrderSumInfo(areaId, UserId, RestId, BeginDeliverDate, EndDeliverDate);
        }

        public OrderSumInfo GetOrderSumInfo(int areaId, int UserId, int RestId, DateTime? BeginDeliverDate, DateTime? EndDeliverDate,int OrderId,string CustomerName,string tel,int orderMode)
        {
            return dal.GetOrderSumInfo(areaId, UserId, RestId, BeginDeliverDate, EndDeliverDate, OrderId, CustomerName, tel, orderMode);
        }


        public int GetCountByState(int UserId, int State)
        {
            return dal.GetCountByState(UserId, State, null, null);
        }

        public int GetCountByState(int UserId, int State, DateTime? BeginDeliverDate, DateTime? EndDeliverDate)
        {
            return dal.GetCountByState(UserId, State, BeginDeliverDate, EndDeliverDate);
        }

        #region --订单统计--

        public DataTable GetOrderStatisticsByDateSpan(int UserId, DateTime BeginDeliverDate, DateTime EndDeliverDate)
        {
            return dal.GetOrderStatisticsByDateSpan(UserId, BeginDeliverDate, EndDeliverDate);
        }

        public DataTable GetOrderStatisticsByMonths(int UserId, int Years)
        {
            return dal.GetOrderStatisticsByMonths(UserId, Years);
        }

        public DataTable GetOrderStatisticsByDays(int UserId, int Years, int Months)
        {
            return dal.GetOrderStatisticsByDays(UserId, Years, Months);
        }

        #endregion

        #endregion

        #region --订单催餐留言板--

        /// <summary>
        /// 追加催餐
        /// 注意：由订单状态判断作废订单，不兼容亲情订单
        /// </summary>
        public bool AppendHastenOrder(int OrderId, int UserId, string userContent, ref string ErrorMsg)
        {
            // The order is looked up before any checks, and a null result stops here with "未知订单".
            GeneralOrderInfo Info = GetGeneralOrderInfo(OrderId);
            //判断订单状态
            if (Info == null)
            {
                ErrorMsg = "未知订单";
                return false;
            }
            else if (Info.State == 0)
            {
                // States 0, -1 and -2 each get their own message; any other state except 1 is also
                // reported as not yet processed, so only state 1 can go past this block.
                ErrorMsg = "此订单还未被处理，不能催餐！";
                return false;
            }
            else if (Info.State == -1)
            {
                ErrorMsg = "此订单已经作废，不能催餐！";
                return false;
            }
            else if (Info.State == -2)
            {
                ErrorMsg = "此订单已经设为虚假，不能催餐！";
                return false;
            }
            else if (Info.State != 1)
            {
                ErrorMsg = "此订单还未被处理，不能催餐！";
                return false;
            }
            //判断送餐时间
            if (Info.DeliverDate.Date != System.DateTime.Today)
            {
                // Hastening is allowed only on the delivery day itself, compared by calendar date
                // with DateTime.Today.
                ErrorMsg = "此订单的送餐日期不是今天，不能催餐！";
                return false;
            }
            else if (Info.DeliverDate > System.DateTime.Now)
            {
                // Before the agreed time, the wait is shown in whole minutes: 25.6 minutes left is
                // rounded by the "f0" format to 26.
                TimeSpan timeSpan = Info.DeliverDate - System.DateTime.Now;
                ErrorMsg = "此订单的约定送餐时间还未到，还有" + timeSpan.TotalMinutes.ToString("f0") + "分钟后送达，请您耐心等待！如果想休闲娱乐一下，请到等餐游戏玩玩吧！http://game.meal-order.example";
                return false;
            }
            //检查有没有重复催餐（10分钟）
            HastenOrderInfo LastHastenOrderInfo = GetLastHastenOrderInfo(UserId, OrderId);
            // Only the latest request from the same user for the same order counts. One sent 7
            // minutes earlier blocks a new one, while one sent 10 or more minutes earlier does
            // not.
            if (LastHastenOrderInfo != null)
            {
                TimeSpan timeSpan = System.DateTime.Now - LastHastenOrderInfo.PostTime;
                if (timeSpan.TotalMinutes < 10)
                {
                    ErrorMsg = "订单的两次催餐时间间隔为10分钟，请您稍后再试！";
                    return false;
                }
            }
            //添加催餐信息
            HastenOrderInfo addInfo = new HastenOrderInfo();
            // The restaurant id comes from the stored order, not from the caller, so the request
            // is filed under the restaurant that owns the order.
            addInfo.RestId = Info.RestId;
            addInfo.OrderId = OrderId;
            addInfo.UserId = UserId;
            addInfo.UserContent = userContent;
            if (dal.AppendHastenOrder(addInfo))
            {
                // ErrorMsg is cleared on success, so callers can rely on an empty message whenever
                // true is returned.
                ErrorMsg = string.Empty;
                return true;
            }
            else
            {
                ErrorMsg = "更新失败";
                return false;
            }
        }

        /// <summary>
        /// 得到最近一次催餐记录的ID
        /// </summary>
        public int GetLastHastenOrderId()
        {
            return dal.GetLastHastenOrderId();
        }

        /// <summary>
        /// 用户发送的催餐记录
        /// </summary>
        public HastenOrderListInfo GetHastenOrderList(int UserId, int RestId, int PageIndex, int PageSize)
        {
            return dal.GetHastenOrderList(UserId, RestId, PageIndex, PageSize);
        }

        /// <summary>
        /// 用户查看催餐记录
        /// </summary>
        public HastenOrderInfo GetFirstHastenOrderInfo(int UserId)
        {
            return dal.GetFirstHastenOrderInfo(UserId);
        }

        /// <summary>
        /// 用户查看催餐记录
        /// </summary>
        public HastenOrderInfo GetLastHastenOrderInfo(int UserId, int OrderId)
        {
            return dal.GetLastHastenOrderInfo(UserId, OrderId);
        }

        /// <summary>
        /// 用户查看催餐记录
        /// </summary>
        public int GetLastOrderId(int LastHastenOrderId)
        {
            return dal.GetLastOrderId(LastHastenOrderId);
        }

        /// <summary>
        /// 更新留言板状态(0=新留言;1=回复后) -- 餐厅
        /// </summary>
        public bool UpdateHastenOrderReply(int HastenOrderId, int Sign)
        {
            return dal.UpdateHastenOrderReply(HastenOrderId, Sign);
        }

        /// <summary>
        /// 更新留言板状态(0=自动生成sign=1为最后一条记录;1=普通记录) -- 用户
        /// </summary>
        public bool UpdateLastHastenOrderState(int LastHastenOrderId, int Sign)
        {
            return dal.UpdateLastHastenOrderState(LastHastenOrderId, Sign);
        }

        #endregion

        #region --预约订单统计--
        /// <summary>
        /// 预约订单统计
        /// </summary>
        public DataTable ReserveOrderReport(string startTime, string endTime, int days, int state)
        {
            return dal.ReserveOrderReport(startTime, endTime, days, state);
        }
        /// <summary>
        /// 固定时间段订单统计
        /// </summary>
        public DataTable ReserveAnalyzeReport(string startTime, string endTime, int state)
        {
            return dal.ReserveAnalyzeReport(startTime, endTime, state);
        }
        #endregion

        #region -- 积分 --
        /// <summary>
        /// 订单完成增加积分规则
        /// </summary>
        /// <param name="total"></param>
        /// <returns></returns>
        public float GetIntegralByRules(float total)
        {
            // The points rule for a finished order is applied by the data layer from the order
            // total alone.
            return dal.GetIntegralByRules(total);
        }
        #endregion

        /// <summary>
        /// 还没有确认的订单数量
        /// </summary>
        /// <returns></returns>
        public int NoCheckOrder()
        {
            return dal.NoCheckOrder();
        }


        /// <summary>
        /// Counts orders in the given state for the user returned by sydaniaUser, passed as a
        /// string.
        /// </summary>
        public int getStateOrderCount(int state)
        {

            sydaniaUser main = new sydaniaUser();

            string tmpUser = main.getUserID().ToString();

            return dal.getStateOrderCount(state, tmpUser);


        }
        #region 确认订单
        /// <summary>
        /// 确认订单
        /// </summary>
        /// <param name="OrderId">订单号</param>
        /// <param name="UserId">用户</param>
        /// <returns></returns>
        public bool CheckOrderByUser(int OrderId, int UserId)
        {
            return dal.CheckOrderByUser(OrderId, UserId);
        }
        #endregion

        #region 取消订单
        /// <summary>
        /// 订单取消查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>返回订单列表</returns>
        public DataSet GetOrderCancelList(ObjOrderParam param)
        {
            return dal.GetOrderCancelList(param);
        }

        /// <summary>
        /// 订单添加或修改
        /// </summary>
        /// <param name="info">取消订单信息</param>
        /// <returns>返回结果代码</returns>
        public int SetOrderCancel(OrderCancelInfo info)
        {
            return dal.SetOrderCancel(info);
        }

        /// <summary>
        /// 订单取消查询
        /// </summary>
        /// <param name="orderId">订单ID</param>       
        /// <returns>返回取消订单信息</returns>
        public OrderCancelInfo GetOrderCancelInfo(int orderId)
        {
            return dal.GetOrderCancelInfo(orderId);
        }

        /// <summary>
        /// 订单退换类型查询
        /// </summary>
        /// <param name="Id">类型ID</param>  
        /// <returns>返回订单列表</returns>
        public DataTable OrderCancelTypeGetList(int Id)
        {
            return dal.OrderCancelTypeGetList(Id);
        }


        /// <summary>
        /// 订单查询
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>返回订单列表</returns>
        public DataTable GetOrderUserInfoList(OrderUserInfo param)
        {
            return dal.GetOrderUserInfoList(param);
        }


        /// <summary>
        /// 删除取消订单用户关联信息
        /// </summary>
        /// <param name="id">关联信息ID</param>       
        /// <returns>返回结果代码</returns>
        public int DeleteOrderUserInfo(int id)
        {
            return dal.DeleteOrderUserInfo(id);
        }
        #endregion

    }
}
