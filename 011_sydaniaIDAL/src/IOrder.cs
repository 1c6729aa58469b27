/*
 * Declares order data access for both customers and restaurants. The members fall into groups: SMS
 * history and status records, order lists by user or restaurant with date filters and paging,
 * detail reads for general, common and set-meal orders, counts and statistics, cancellation,
 * hasten-order records with replies, and reports. Several list queries come as overloads that
 * differ only by a trailing area id, or that take one parameter object instead of loose arguments.
 */
using System;
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurant orders.
    /// </summary>
    public interface IOrder
    {
        int isSend(int orderID, int sel);
        /// <summary>
        /// SMS history and SMS status each have an add call that returns an int and a paged read;
        /// status also has an unpaged read and a state update.
        /// </summary>
        int SMSHistoryAdd(SMSHistoryInfo smsHistoryInfo);
        DataTableData SMSHistoryGetTable(SMSHistoryInfo smsHistoryInfo);
        int SMSStatusAdd(SMSStatusInfo info);
        DataTableData SMSStatusGetTable(SMSStatusInfo info);
        DataTable SMSStatusGet(SMSStatusInfo info);
        int SMSStatusUpdateState(SMSStatusInfo info);
        DataTable GetLastOrderRest(int userID, int limit);
        /// <summary>
        /// Order lists for one user: today's orders, the latest, reservations, and an explicit
        /// deliver-date range, each returned as a single OrderInfo.
        /// </summary>
        OrderInfo GetTodayListByUserId(int UserId);
        OrderInfo GetLatestListByUserId(int UserId);
        OrderInfo GetReservationListByUserId(int UserId);
        OrderInfo GetListByUserId(int UserId, DateTime BeginDeliverDate, DateTime EndDeliverDate);
        /// <summary>
        /// The deliver-date bounds are nullable DateTime, so either end may be passed as null;
        /// paging uses a page index and a page size.
        /// </summary>
        OrderInfo GetGeneralListByRestId(int RestId,int UserId, int State, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize);
        /// <summary>
        /// The DataSet and OrderInfo forms of the general list come in pairs, and the longer
        /// overload of each adds a trailing area id.
        /// </summary>
        DataSet GetGeneralListDataSet(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize, int SAreaId);
        DataSet GetGeneralListDataSet(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize);
        OrderInfo GetGeneralList(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize,int sAreaid);
        OrderInfo GetGeneralList(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize);
        /// <summary>
        /// Takes the same filters bundled in one GeneralOrderParamsInfo; WSGetGeneralList takes
        /// that object too but returns a DataSet.
        /// </summary>
        OrderInfo GetGeneralList(GeneralOrderParamsInfo objParamInfo);
        DataSet WSGetGeneralList(GeneralOrderParamsInfo objParamInfo);
        DataTable GetCustomerList(int UserType,string CustomerName);
        /// <summary>
        /// Detail reads by order id for general, common and set-meal orders; the last general order
        /// is looked up by user id instead.
        /// </summary>
        GeneralOrderInfo GetGeneralOrderInfo(int OrderId);
        CommonOrderInfo GetCommonOrderInfo(int OrderId);
        SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId);
        GeneralOrderInfo GetLastGeneralOrderInfo(int UserId);
        OrderSumInfo GetOrderSumInfo(int areaId,int UserId, int RestId, DateTime? BeginDeliverDate, DateTime? EndDeliverDate);
        /// <summary>
        /// This overload adds order id, customer name, tel and order mode filters to the summary.
        /// </summary>
        OrderSumInfo GetOrderSumInfo(int areaId, int UserId, int RestId, DateTime? BeginDeliverDate, DateTime? EndDeliverDate,int OrderId,string CustomerName,string tel,int orderMode);
        int GetCountByState(int UserId, int State, DateTime? BeginDeliverDate, DateTime? EndDeliverDate);
        /// <summary>
        /// Statistics as DataTables over a deliver-date span, by month within a year, or by day
        /// within a year and month.
        /// </summary>
        DataTable GetOrderStatisticsByDateSpan(int UserId, DateTime BeginDeliverDate, DateTime EndDeliverDate);
        DataTable GetOrderStatisticsByMonths(int UserId, int Years);
        DataTable GetOrderStatisticsByDays(int UserId, int Years, int Months);
        /// <summary>
        /// Updates a common order's state using a Type value and returns a DataRow instead of a
        /// success flag.
        /// </summary>
        DataRow UpdateCommonOrderStateReturnDataRow(int OrderId, int State,int Type);
        DataRow GetActiveIntegral(DateTime deliverdate);
        bool CheckOrderByUser(int OrderId, int UserId);
        /// <summary>
        /// Cancellation is split by order kind: common orders and set-meal orders each have their
        /// own call, and both take only the order id.
        /// </summary>
        bool CancelCommonOrder(int OrderId);
        bool CancelSuiteMenuOrder(int OrderId);
        /// <summary>
        /// Hasten-order records: append, a paged list by user and restaurant, first and last
        /// lookups, the latest ids, and reply and state updates keyed by a Sign value.
        /// </summary>
        bool AppendHastenOrder(HastenOrderInfo objInfo);
        HastenOrderListInfo GetHastenOrderList(int UserId, int RestId, int PageIndex, int PageSize);
        HastenOrderInfo GetFirstHastenOrderInfo(int UserId);
        HastenOrderInfo GetLastHastenOrderInfo(int UserId, int OrderId);
        int GetLastHastenOrderId();
        /// <summary>
        /// Takes the last hasten-order id and returns an order id, so it pairs with
        /// GetLastHastenOrderId.
        /// </summary>
        int GetLastOrderId(int LastHastenOrderId);
        bool UpdateHastenOrderReply(int HastenOrderId, int Sign);
        bool UpdateLastHastenOrderState(int LastHastenOrderId, int Sign);
        /// <summary>
        /// Both reports take the start and end times as strings plus a state filter; the order
        /// report also takes a day count.
        /// </summary>
        DataTable ReserveOrderReport(string startTime, string endTime,int days, int state);
        DataTable ReserveAnalyzeReport(string startTime, string endTime, int state);
        /// <summary>
        /// Computes a point amount from an order total, both as float.
        /// </summary>
        float GetIntegralByRules(float total);
        int NoCheckOrder();
        int getStateOrderCount(int state, string userid);
        /// <summary>
        /// Cancellation records: a DataSet list from an ObjOrderParam, one record by order id, a
        /// setter that returns an int, and cancel types by id.
        /// </summary>
        System.Data.DataSet GetOrderCancelList(sydania.Model.ObjOrderParam param);
        OrderCancelInfo GetOrderCancelInfo(int orderId);
        int SetOrderCancel(OrderCancelInfo info);
        DataTable OrderCancelTypeGetList(int Id);
        DataTable GetOrderUserInfoList(OrderUserInfo param);
        int DeleteOrderUserInfo(int id);
    }
}
