/*
 * Serves as the order data-access layer: each public method sends named parameters to a SQL Server
 * stored procedure or a SQL text command through SqlDataport, then either returns the raw
 * DataTable, DataSet, DataRow or scalar, or maps the rows into model objects. Mapping is done by
 * the private ConvertTo helpers. The Common and SuiteMenu converters each run one more query per
 * order to load its detail lines. The per-user list methods query common orders and suite-menu
 * orders separately, then merge both into one OrderInfo sorted by deliver date. Paged queries read
 * a DataSet laid out as order rows first, a single paging row second and, for one overload, a
 * totals row third. The only state kept between calls is the _DP field, which every method
 * replaces with a new SqlDataport before adding its parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using sydania.Model;
using sydania.IDAL;
using sydania.Utility;

namespace sydania.DataProviders
{
    /// <summary>
    /// No constructor is declared, so an instance holds nothing until a method runs; each method
    /// sets up its own data port, and no method relies on parameters left by an earlier call.
    /// </summary>
    public class Order:IOrder
    {
        /// <summary>
        /// Holds the SqlDataport of the call in progress. It is reassigned at the start of every
        /// method, and also inside the detail loaders that the Common and SuiteMenu converters
        /// call, so its value after a conversion is the port of the nested query.
        /// </summary>
        private SqlDataport _DP;
        #region 20150722添加
        /// <summary>
        ///  20150722添加
        /// </summary>
        /// <param name="orderID"></param>
        /// <param name="sel">1:客户钉钉;2:商家钉钉</param>
        /// <returns></returns>
        public int isSend(int orderID, int sel)
        {
            // The two values go to sp_isSMS under their own names, and the procedure's scalar is
            // handed back unchanged; this method does not interpret the number.
            _DP = new SqlDataport();
            _DP.addParamenters("@orderID", orderID);
            _DP.addParamenters("@sel", sel);
            return _DP.execSPScalar("sp_isSMS");
        }
        #endregion


        #region 2013-07-05 添加
        /// <summary>
        /// 保存短信记录
        /// </summary>
        /// <param name="smsHistoryInfo"></param>
        /// <returns></returns>
        public int SMSHistoryAdd(SMSHistoryInfo smsHistoryInfo)
        {
            // Seven fields of the SMS record become named parameters. ClassID alone is turned into
            // text first; the others are passed as their own types.
            _DP = new SqlDataport();
            _DP.addParamenters("@id", smsHistoryInfo.ID);
            _DP.addParamenters("@orderID", smsHistoryInfo.OrderID);
            _DP.addParamenters("@mobile", smsHistoryInfo.Mobile);
            _DP.addParamenters("@message", smsHistoryInfo.Message);
            _DP.addParamenters("@result", smsHistoryInfo.Result);
            _DP.addParamenters("@adminUserID", smsHistoryInfo.UserID);
            _DP.addParamenters("@classID", smsHistoryInfo.ClassID.ToString());
            // Unlike the other scalar calls in this class, this one hands the collected list to
            // execSPScalar explicitly via getSqlParameters.
            return _DP.execSPScalar("sp_saveSMS", _DP.getSqlParameters());
        }

        public DataTableData SMSHistoryGetTable(SMSHistoryInfo smsHistoryInfo)
        {
            // OrderID, ResultClass, ClassID, OrderBy and OrderByClass are sent as strings through
            // ToString. Mobile and the two time bounds go as they are, so any type conversion for
            // the first group happens in the procedure.
            _DP = new SqlDataport();
            _DP.addParamenters("@orderID", smsHistoryInfo.OrderID.ToString());
            _DP.addParamenters("@mobile", smsHistoryInfo.Mobile);
            _DP.addParamenters("@startTime", smsHistoryInfo.StartTime);
            _DP.addParamenters("@endTime", smsHistoryInfo.EndTime);
            _DP.addParamenters("@resultClass", smsHistoryInfo.ResultClass.ToString());
            _DP.addParamenters("@ClassID", smsHistoryInfo.ClassID.ToString());
            _DP.addParamenters("@orderBy", smsHistoryInfo.OrderBy.ToString());
            _DP.addParamenters("@orderByClass", smsHistoryInfo.OrderByClass.ToString());
            // Paging is done by execSPGetPageDataTable from PageSize and CurrentPage, and its
            // DataTableData goes straight back to the caller without further mapping.
            return _DP.execSPGetPageDataTable("sp_SMSHistory_get", smsHistoryInfo.PageSize, smsHistoryInfo.CurrentPage);
        }

        #endregion

        #region 短信发送状态 2013-07-16
        public int SMSStatusAdd(SMSStatusInfo info)
        {
            // Adds one delivery-status row built from six fields of the info object and returns
            // the procedure's scalar unchanged.
            _DP = new SqlDataport();
            _DP.addParamenters("@id", info.ID);
            _DP.addParamenters("@classID", info.ClassID);
            _DP.addParamenters("@msgid", info.MsgID);
            _DP.addParamenters("@mobile", info.Mobile);
            _DP.addParamenters("@subSn", info.SubSn);
            _DP.addParamenters("@status", info.Status);
            return _DP.execSPScalar("sp_smsStatus_add");
        }
        public DataTableData SMSStatusGetTable(SMSStatusInfo info)
        {
            // Sends the same nine filters as SMSStatusGet to the same procedure, sp_smsStatus_get.
            // The only difference is that this call is paged with PageSize and PageIndex.
            _DP = new SqlDataport();
            _DP.addParamenters("@id", info.ID);
            _DP.addParamenters("@classID", info.ClassID);
            _DP.addParamenters("@msgid", info.MsgID);
            _DP.addParamenters("@mobile", info.Mobile);
            _DP.addParamenters("@subSn", info.SubSn);
            _DP.addParamenters("@status", info.Status);
            _DP.addParamenters("@state", info.State);
            _DP.addParamenters("@startTime", info.StartTime);
            _DP.addParamenters("@endTime", info.EndTime);

            return _DP.execSPGetPageDataTable("sp_smsStatus_get", info.PageSize, info.PageIndex);
        }
        public DataTable SMSStatusGet(SMSStatusInfo info)
        {
            // Unpaged form of SMSStatusGetTable. It sends identical parameters to the same
            // procedure and returns the whole table, so both stay in step only while their
            // parameter lists match.
            _DP = new SqlDataport();
            _DP.addParamenters("@id", info.ID);
            _DP.addParamenters("@classID", info.ClassID);
            _DP.addParamenters("@msgid", info.MsgID);
            _DP.addParamenters("@mobile", info.Mobile);
            _DP.addParamenters("@subSn", info.SubSn);
            _DP.addParamenters("@status", info.Status);
            _DP.addParamenters("@state", info.State);
            _DP.addParamenters("@startTime", info.StartTime);
            _DP.addParamenters("@endTime", info.EndTime);
            return _DP.execSPGetDataTable("sp_smsStatus_get");
        }
        public int SMSStatusUpdateState(SMSStatusInfo info)
        {
            // Only ID and State are sent, so this changes the state of one status row and leaves
            // its other fields alone.
            _DP = new SqlDataport();
            _DP.addParamenters("@id", info.ID);
            _DP.addParamenters("@state", info.State);
            return _DP.execSPScalar("sp_smsStatus_updateState");
        }
        #endregion

        #region OrderIdx

        public DataTable GetLastOrderRest(int userID, int limit) 
        {
            // Both integers are converted to text before they are sent, and the table from
            // sp_lastRest_get is returned as is.
            _DP = new SqlDataport();
            _DP.addParamenters("@userID", userID.ToString());
            _DP.addParamenters("@limit", limit.ToString());
            return _DP.execSPGetDataTable("sp_lastRest_get");
        }
      
        #endregion OrderIdx

        #region public
        /// <summary>
        /// Returns an empty CommonOrderInfo with default fields when the row is null. Otherwise
        /// each column is parsed from its string form. A NULL in a numeric or date column becomes
        /// an empty string and makes int.Parse, float.Parse or DateTime.Parse throw
        /// FormatException. float and DateTime parsing follow the current culture.
        /// </summary>
        private CommonOrderInfo ConvertToCommonOrderInfo(DataRow dr)
        {
            CommonOrderInfo info = new CommonOrderInfo();
            if (dr != null)
            {
                info.Id = int.Parse(dr["id"].ToString());
                info.UserId = int.Parse(dr["userID"].ToString());
                info.RestId = int.Parse(dr["restID"].ToString());
                info.RestName = dr["RestName"].ToString();
                info.OrderContent = dr["orderContent"].ToString();
                info.Total = float.Parse(dr["total"].ToString());
                info.DeliveryMoney = float.Parse(dr["DeliveryMoney"].ToString());
                info.Name = dr["name"].ToString();
                info.Phone = dr["phone"].ToString();
                info.Address = dr["OrderAddress"].ToString();
                info.DateTime = DateTime.Parse(dr["date_time"].ToString());
                info.Ip = dr["IP"].ToString();
                info.DeliverDate = DateTime.Parse(dr["deliverDate"].ToString());
                info.State = int.Parse(dr["state"].ToString());
                info.Note = dr["note"].ToString();
                info.RoomName = dr["roomName"].ToString();
                info.AreaName = dr["areaName"].ToString();
                // Loading the detail lines runs a second procedure for this order and replaces
                // _DP. Converting a list of N orders this way therefore costs N extra queries.
                info.DetailInfos = GetCommonDetailInfoByOrderId(int.Parse(dr["id"].ToString()));
            }
            return info;
        }
        /// <summary>
        /// Maps the same header columns as ConvertToCommonOrderInfo, plus OrderMode. Its detail
        /// lines come from the suite-menu detail procedure.
        /// </summary>
        private SuiteMenuOrderInfo ConvertToSuiteMenuOrderInfo(DataRow dr)
        {
            SuiteMenuOrderInfo info = new SuiteMenuOrderInfo();
            if (dr != null)
            {
                info.Id = int.Parse(dr["id"].ToString());
                info.UserId = int.Parse(dr["userID"].ToString());
                info.RestId = int.Parse(dr["restID"].ToString());
                info.RestName = dr["RestName"].ToString();
                info.OrderContent = dr["orderContent"].ToString();
                info.Total = float.Parse(dr["total"].ToString());
                info.DeliveryMoney = float.Parse(dr["DeliveryMoney"].ToString());
                info.Name = dr["name"].ToString();
                info.Phone = dr["phone"].ToString();
                info.Address = dr["OrderAddress"].ToString();
                info.DateTime = DateTime.Parse(dr["date_time"].ToString());
                info.Ip = dr["IP"].ToString();
                info.DeliverDate = DateTime.Parse(dr["deliverDate"].ToString());
                info.State = int.Parse(dr["state"].ToString());
                info.Note = dr["note"].ToString();
                info.RoomName = dr["roomName"].ToString();
                info.AreaName = dr["areaName"].ToString();
                // Runs a separate query for this order's suite-menu lines, which also replaces
                // _DP.
                info.DetailInfos = GetSuteMenuDetailInfoByOrderId(int.Parse(dr["id"].ToString()));
                info.OrderMode = int.Parse(dr["OrderMode"].ToString());
            }
            return info;
        }
        /// <summary>
        /// Lighter mapping used by the per-user list methods. OrderType is taken from the caller
        /// rather than from a column, and the address comes from the column named "address". No
        /// detail lines are loaded, so this makes no extra database call.
        /// </summary>
        private GeneralOrderInfo ConvertToGeneralOrderInfo(DataRow dr, int OrderType)
        {
            GeneralOrderInfo info = new GeneralOrderInfo();
            if (dr != null)
            {
                info.OrderId = int.Parse(dr["id"].ToString());
                info.UserId = int.Parse(dr["userID"].ToString());
                info.RestId = int.Parse(dr["restID"].ToString());
                info.RestName = dr["RestName"].ToString();
                info.OrderContent = dr["orderContent"].ToString();
                info.Total = float.Parse(dr["total"].ToString());
                info.Name = dr["name"].ToString();
                info.Phone = dr["phone"].ToString();
                info.Address = dr["address"].ToString();
                info.DateTime = DateTime.Parse(dr["date_time"].ToString());
                info.Ip = dr["IP"].ToString();
                info.DeliverDate = DateTime.Parse(dr["deliverDate"].ToString());
                info.DeliveryMoney = float.Parse(dr["DeliveryMoney"].ToString());
                info.State = int.Parse(dr["state"].ToString());
                info.Note = dr["note"].ToString();
                // The caller decides the type. For example, rows from the suite-menu procedure are
                // tagged SuiteMenuOrderType even though the row itself carries no type column
                // here.
                info.OrderType = OrderType;
            }
            return info;
        }
        /// <summary>
        /// Full mapping used by the paged lists and the single-order lookups. It expects every
        /// listed column to be present, including region names, rating, integral and cancellation
        /// fields. A missing column makes the DataRow indexer throw ArgumentException.
        /// </summary>
        private GeneralOrderInfo ConvertToGeneralOrderInfo(DataRow dr)
        {
            GeneralOrderInfo info = new GeneralOrderInfo();
            if (dr != null)
            {
                info.OrderId = int.Parse(dr["id"].ToString());
                info.UserId = int.Parse(dr["userID"].ToString());
                info.UserEmail = dr["UserEmail"].ToString();
                info.RestId = int.Parse(dr["restID"].ToString());
                info.RestName = dr["RestName"].ToString();
                info.RestPhone = dr["RestPhone"].ToString();
                info.OrderContent = dr["orderContent"].ToString();
                info.Total = float.Parse(dr["total"].ToString());
                info.DeliveryMoney = float.Parse(dr["deliveryMoney"].ToString());
                info.Name = dr["name"].ToString();
                info.Phone = dr["phone"].ToString();
                info.Mobile = dr["mobile"].ToString();
                info.Address = dr["address"].ToString();
                info.ProvinceId = int.Parse(dr["ProvinceId"].ToString());
                info.CityId =  int.Parse(dr["CityId"].ToString());
                info.RegionId = int.Parse(dr["Regionid"].ToString());
                info.ZoneId = int.Parse(dr["ZoneId"].ToString());
                info.AreaId = int.Parse(dr["AreaId"].ToString());
                info.ProvinceName = dr["ProvinceName"].ToString();
                info.CityName = dr["CityName"].ToString();
                info.RegionName = dr["RegionName"].ToString();
                info.ZoneName = dr["ZoneName"].ToString();
                info.AreaName = dr["AreaName"].ToString();
                info.RoomName = dr["RoomName"].ToString();

                info.DateTime = DateTime.Parse(dr["date_time"].ToString());
                info.Ip = dr["IP"].ToString();
                info.DeliverDate = DateTime.Parse(dr["deliverDate"].ToString());
                info.State = int.Parse(dr["state"].ToString());
                info.Note = dr["note"].ToString();
                info.SourceId = int.Parse(dr["SourceId"].ToString());
                info.OrderType = int.Parse(dr["OrderType"].ToString());
                info.IsFirst = int.Parse(dr["isfirst"].ToString());
                info.UserRate= int.Parse(dr["UserRate"].ToString());
                info.IsCs = int.Parse(dr["IsCs"].ToString());
                info.Integral = int.Parse(dr["Integral"].ToString());
                info.OrderMode = int.Parse(dr["OrderMode"].ToString());
                // The cancellation and operator fields use Convert rather than Parse.
                // Convert.ToInt32 throws InvalidCastException on DBNull, while Convert.ToString
                // turns DBNull into an empty string, so only the string fields survive NULLs.
                info.CancelType = Convert.ToInt32(dr["CancelType"]);
                info.CancelTypeName = Convert.ToString(dr["CancelTypeName"]);
                info.CancelNote = Convert.ToString(dr["CancelNote"]);
                info.OperatorRole = Convert.ToInt32(dr["OperatorRole"]);
                info.OperatorUserId = Convert.ToInt32(dr["OperatorUserId"]);
                info.OperatorUserIp = dr["OperatorUserIp"].ToString();
                info.UpdateTime = Convert.ToString(dr["UpdateTime"]);
                info.OperatorRoleNickName = Convert.ToString(dr["OperatorRoleNickName"]);
            }
            return info;
        }
        #endregion

        #region OrderList
        /// <summary>
        /// Builds the caller's order list for today from two procedures, one for common orders and
        /// one for suite-menu orders. Each row is tagged with its order type, and the combined list
        /// is sorted once at the end.
        /// </summary>
        public OrderInfo GetTodayListByUserId(int UserId)
        {
            _DP = new SqlDataport();
            DataTable dt = null;
            OrderInfo Infos = new OrderInfo();
            
            // A user id of zero or below, for example 0 or -5, returns an empty OrderInfo without
            // opening a query.
            if (UserId <= 0)
                return Infos;

            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            //普通外卖单
            dt = _DP.execSPGetDataTable("sp_Order_Common_getTodayListByUserId");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // These rows come from the common-order procedure, so each is tagged
                    // CommonOrderType.
                    Infos.GeneralOrderInfos.Add(this.ConvertToGeneralOrderInfo(dr, (int)OrderType.CommonOrderType));
                }
            }

            //西餐厅,套餐
            _DP.DelParamenters();
            // The same port is reused. DelParamenters runs before @UserId is added again, so the
            // second procedure gets a single @UserId rather than a copy left from the first call.
            _DP.addParamenters("@UserId", UserId);
            dt = _DP.execSPGetDataTable("sp_Order_SuiteMenu_getTodayListByUserId");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Infos.GeneralOrderInfos.Add(this.ConvertToGeneralOrderInfo(dr, (int)OrderType.SuiteMenuOrderType));
                }
            }

            // Both kinds of order now share one list. Sorting by deliver date interleaves them, so
            // callers cannot rely on the common orders coming first.
            Infos.SortGeneralOrderInfosByDeliverDate();

            return Infos;
        }

        /// <summary>
        /// Same two-procedure merge as GetTodayListByUserId. After sorting, the list is cut down to
        /// its first two entries.
        /// </summary>
        public OrderInfo GetLatestListByUserId(int UserId)
        {
            _DP = new SqlDataport();
            DataTable dt = null;
            OrderInfo Infos = new OrderInfo();
            
            if (UserId <= 0)
                return Infos;

            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            //普通外卖单
            dt = _DP.execSPGetDataTable("sp_Order_Common_getLatestListByUserId");            
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Infos.GeneralOrderInfos.Add(this.ConvertToGeneralOrderInfo(dr, (int)OrderType.CommonOrderType));
                }
            }

            //西餐厅,套餐
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            dt = _DP.execSPGetDataTable("sp_Order_SuiteMenu_getLatestListByUserId");
            // At this point only the common rows are in the list. The sort after the loop below is
            // the one that orders both kinds together.
            Infos.SortGeneralOrderInfosByDeliverDate();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Infos.GeneralOrderInfos.Add(this.ConvertToGeneralOrderInfo(dr, (int)OrderType.SuiteMenuOrderType));
                }
            }

            Infos.SortGeneralOrderInfosByDeliverDate();
            // Drops entries from the end until two remain, after the full sort. For example, 3
            // common plus 2 suite-menu orders give 5 entries; three removals leave the first two
            // in sorted order. With 0, 1 or 2 entries nothing is removed.
            while (Infos.GeneralOrderInfos.Count > 2)
            {
                Infos.GeneralOrderInfos.RemoveAt(Infos.GeneralOrderInfos.Count - 1);
            }

            return Infos;
        }

        /// <summary>
        /// Merges reservation orders from the common and suite-menu procedures into one list sorted
        /// by deliver date. It returns an empty result for non-positive user ids.
        /// </summary>
        public OrderInfo GetReservationListByUserId(int UserId)
        {
            _DP = new SqlDataport();
            DataTable dt = null;
            OrderInfo Infos = new OrderInfo();
            if (UserId <= 0)
                return Infos;

            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            //普通外卖单
            dt = _DP.execSPGetDataTable("sp_Order_Common_getReservationListByUserId");            
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Infos.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr, (int)OrderType.CommonOrderType));
                }
            }

            //西餐厅,套餐
            _DP = new SqlDataport();
            // A new SqlDataport replaced _DP just above, so none of the first query's parameters
            // can reach this call.
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            dt = _DP.execSPGetDataTable("sp_Order_SuiteMenu_getReservationListByUserId");
            if (dt != null) {
                foreach (DataRow dr in dt.Rows) {
                    Infos.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr, (int)OrderType.SuiteMenuOrderType));
                }
            }
            Infos.SortGeneralOrderInfosByDeliverDate();
            return Infos;
        }

        /// <summary>
        /// The date range is a non-nullable pair, so both bounds are always sent, and sent
        /// identically to the common and the suite-menu procedure.
        /// </summary>
        public OrderInfo GetListByUserId(int UserId, DateTime BeginDeliverDate, DateTime EndDeliverDate)
        {
            _DP = new SqlDataport();
            DataTable dt = null;
            OrderInfo Infos = new OrderInfo();
            if (UserId <= 0)
                return Infos;

            _DP.DelParamenters();
            // These three parameters are added again for the second procedure below after
            // DelParamenters, keeping the two result sets filtered the same way.
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate);
            _DP.addParamenters("@EndDeliverDate", EndDeliverDate);
            //普通外卖单
            dt = _DP.execSPGetDataTable("sp_Order_Common_getListByUserId");
            if (dt != null) {
                foreach (DataRow dr in dt.Rows) {
                    Infos.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr, (int)OrderType.CommonOrderType));
                }
            }

            //西餐厅,套餐
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate);
            _DP.addParamenters("@EndDeliverDate", EndDeliverDate);
            dt = _DP.execSPGetDataTable("sp_Order_SuiteMenu_getListByUserId");
            if (dt != null) {
                foreach (DataRow dr in dt.Rows)
                {
                    Infos.GeneralOrderInfos.Add(this.ConvertToGeneralOrderInfo(dr, (int)OrderType.SuiteMenuOrderType));
                }
            }
            Infos.SortGeneralOrderInfosByDeliverDate();
              
            return Infos;
        }

        /// <summary>
        /// 根据餐厅ID获取订单信息
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="UserId"></param>
        /// <param name="Name"></param>
        /// <param name="State"></param>
        /// <param name="BeginDeliverDate"></param>
        /// <param name="EndDeliverDate"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public OrderInfo GetGeneralListByRestId(int RestId,int UserId, int State, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize)
        {
            // The empty result is built first so that the early return for a non-positive UserId
            // needs no database work.
            OrderInfo orderInfo = new OrderInfo();

            if (UserId <= 0)
                return orderInfo;

            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@RestId", RestId);
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@Name", Name);
            _DP.addParamenters("@State", State);
            // Each date bound is added only when it has a value. A null bound is left out of the
            // parameter list entirely rather than sent as a database null.
            if (BeginDeliverDate != null)
                _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate.Value);

            if (EndDeliverDate != null)
                _DP.addParamenters("@EndDeliverDate", EndDeliverDate.Value);

            _DP.addParamenters("@PageIndex", PageIndex);
            _DP.addParamenters("@PageSize", PageSize);
            // The DataSet is read as two tables: Tables[0] holds the order rows and Tables[1] a
            // single paging row. If the paging table has no rows, Rows[0] throws
            // IndexOutOfRangeException.
            DataSet ds = _DP.execSPGetDataSet("sp_Order_General_getListByRestId");
            if (ds.Tables[0] != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    orderInfo.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr));
                }
            }
            if (ds.Tables[1] != null)
            {
                DataRow rd = ds.Tables[1].Rows[0];
                orderInfo.GeneralOrderPageInfo.PageIndex = int.Parse(rd["PageIndex"].ToString());
                orderInfo.GeneralOrderPageInfo.PageSize = int.Parse(rd["PageSize"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalCount = int.Parse(rd["TotalCount"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalPage = int.Parse(rd["TotalPage"].ToString());
            }

            // Everything needed has been copied into OrderInfo, so the DataSet is disposed before
            // returning.
            ds.Dispose();
            return orderInfo;
        }

        public DataSet GetGeneralListDataSet(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize, int SAreaId) {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@RestId", RestId);
            _DP.addParamenters("@RestUserId", RestUserId);
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@OrderId", OrderId);
            _DP.addParamenters("@Name", Name);
            _DP.addParamenters("@State", State);
            _DP.addParamenters("@AreaId", SAreaId);
            if (BeginDeliverDate != null)
                _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate.Value);

            if (EndDeliverDate != null)
                _DP.addParamenters("@EndDeliverDate", EndDeliverDate.Value);

            _DP.addParamenters("@PageIndex", PageIndex);
            _DP.addParamenters("@PageSize", PageSize);
            return _DP.execSPGetDataSet("sp_Order_General_getList");
        }

        public DataSet GetGeneralListDataSet(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@RestId", RestId);
            _DP.addParamenters("@RestUserId", RestUserId);
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@OrderId", OrderId);
            _DP.addParamenters("@Name", Name);
            _DP.addParamenters("@State", State);
            if (BeginDeliverDate != null)
                _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate.Value);

            if (EndDeliverDate != null)
                _DP.addParamenters("@EndDeliverDate", EndDeliverDate.Value);

            _DP.addParamenters("@PageIndex", PageIndex);
            _DP.addParamenters("@PageSize", PageSize);
            return _DP.execSPGetDataSet("sp_Order_General_getList");
        }

        /// <summary>
        /// 获取订单列表(按区域sAreaid筛选)
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="RestUserId"></param>
        /// <param name="UserId"></param>
        /// <param name="State"></param>
        /// <param name="OrderId"></param>
        /// <param name="Name"></param>
        /// <param name="BeginDeliverDate"></param>
        /// <param name="EndDeliverDate"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="sAreaid"></param>
        /// <returns></returns>
        public OrderInfo GetGeneralList(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize,int sAreaid)
        {
            // Fetches through the area-filtered GetGeneralListDataSet, then maps rows and paging
            // exactly as the overload below does.
            OrderInfo orderInfo = new OrderInfo();
            DataSet ds = GetGeneralListDataSet(RestId, RestUserId, UserId, State, OrderId, Name, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize, sAreaid);
            if (ds.Tables[0] != null) 
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Uses the full single-argument converter, so OrderType comes from each row's
                    // own column.
                    orderInfo.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr));
                }
            }
            if (ds.Tables[1] != null)
            {
                DataRow rd = ds.Tables[1].Rows[0];
                orderInfo.GeneralOrderPageInfo.PageIndex = int.Parse(rd["PageIndex"].ToString());
                orderInfo.GeneralOrderPageInfo.PageSize = int.Parse(rd["PageSize"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalCount = int.Parse(rd["TotalCount"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalPage = int.Parse(rd["TotalPage"].ToString());
            }
            ds.Dispose();
            return orderInfo;
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="RestId"></param>
        /// <param name="RestUserId"></param>
        /// <param name="UserId"></param>
        /// <param name="State"></param>
        /// <param name="OrderId"></param>
        /// <param name="Name"></param>
        /// <param name="BeginDeliverDate"></param>
        /// <param name="EndDeliverDate"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public OrderInfo GetGeneralList(int RestId, int RestUserId, int UserId, int State, int OrderId, string Name, DateTime? BeginDeliverDate, DateTime? EndDeliverDate, int PageIndex, int PageSize)
        {
            // Same mapping as the area version, fed by the GetGeneralListDataSet overload that
            // sends no @AreaId.
            OrderInfo orderInfo = new OrderInfo();
            DataSet ds = GetGeneralListDataSet(RestId, RestUserId, UserId, State, OrderId, Name, BeginDeliverDate, EndDeliverDate, PageIndex, PageSize);
            if (ds.Tables[0] != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    orderInfo.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr));
                }
            }
            if (ds.Tables[1] != null)
            {
                DataRow rd = ds.Tables[1].Rows[0];
                orderInfo.GeneralOrderPageInfo.PageIndex = int.Parse(rd["PageIndex"].ToString());
                orderInfo.GeneralOrderPageInfo.PageSize = int.Parse(rd["PageSize"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalCount = int.Parse(rd["TotalCount"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalPage = int.Parse(rd["TotalPage"].ToString());
            }
            ds.Dispose();
            return orderInfo;
        }
        /// <summary>
        /// Parameter-object form. Unlike the overloads above, it sends every field unconditionally,
        /// including the date bounds and OrderMode, and it also reads a third result table of
        /// totals.
        /// </summary>
        public OrderInfo GetGeneralList(GeneralOrderParamsInfo objParamInfo)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@RestId", objParamInfo.RestId);
            _DP.addParamenters("@RestUserId", objParamInfo.RestUserId);
            _DP.addParamenters("@UserType", objParamInfo.UserType);
            _DP.addParamenters("@UserId", objParamInfo.UserId);
            _DP.addParamenters("@UserEmail", objParamInfo.UserEmail);
            _DP.addParamenters("@OrderId", objParamInfo.OrderId);
            _DP.addParamenters("@Name", objParamInfo.CustomerName);
            _DP.addParamenters("@State", objParamInfo.State);
            _DP.addParamenters("@ProvinceId", objParamInfo.ProvinceId);
            _DP.addParamenters("@CityId", objParamInfo.CityId);
            _DP.addParamenters("@RegionId", objParamInfo.RegionId);
            _DP.addParamenters("@ZoneId", objParamInfo.ZoneId);
            _DP.addParamenters("@AreaId", objParamInfo.AreaId);
            _DP.addParamenters("@RoomName", objParamInfo.RoomName);
            _DP.addParamenters("@BeginDateTime", objParamInfo.BeginDateTime);
            _DP.addParamenters("@EndDateTime", objParamInfo.EndDateTime);
            _DP.addParamenters("@BeginDeliverDate", objParamInfo.BeginDeliverDate);
            _DP.addParamenters("@EndDeliverDate", objParamInfo.EndDeliverDate); 
            _DP.addParamenters("@SourceId", objParamInfo.SourceId);
            _DP.addParamenters("@PageIndex", objParamInfo.PageIndex);
            _DP.addParamenters("@PageSize", objParamInfo.PageSize);
            _DP.addParamenters("@phone", objParamInfo.Phone);
            _DP.addParamenters("@OrderMode", objParamInfo.OrderMode);
            // Expected layout: Tables[0] order rows, Tables[1] one paging row, Tables[2] one
            // totals row. An empty paging or totals table makes Rows[0] throw.
            DataSet ds = _DP.execSPGetDataSet("sp_Order_General_getList");
            OrderInfo orderInfo = new OrderInfo();
            if (ds.Tables[0] != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    orderInfo.GeneralOrderInfos.Add(ConvertToGeneralOrderInfo(dr));
                }
            }
            if (ds.Tables[1] != null)
            {
                DataRow rd = ds.Tables[1].Rows[0];
                orderInfo.GeneralOrderPageInfo.PageIndex = int.Parse(rd["PageIndex"].ToString());
                orderInfo.GeneralOrderPageInfo.PageSize = int.Parse(rd["PageSize"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalCount = int.Parse(rd["TotalCount"].ToString());
                orderInfo.GeneralOrderPageInfo.TotalPage = int.Parse(rd["TotalPage"].ToString());
            }
            // TotalOrderAmount is parsed as float under the current culture and TotalOrderCount as
            // int. A NULL in either becomes an empty string and throws FormatException.
            if (ds.Tables[2] != null) {
                DataRow rd = ds.Tables[2].Rows[0];
                orderInfo.GeneralOrderSumInfo.TotalOrderAmount = float.Parse(rd["TotalOrderAmount"].ToString());
                orderInfo.GeneralOrderSumInfo.TotalOrderCount = int.Parse(rd["TotalOrderCount"].ToString());
            }
            ds.Dispose();
            return orderInfo;
        }
        /// <summary>
        /// webservice 获取订单列表
        /// </summary>
        /// <param name="objParamInfo"></param>
        /// <returns></returns>
        public DataSet WSGetGeneralList(GeneralOrderParamsInfo objParamInfo)
        {
            // Sends the same filters as GetGeneralList(GeneralOrderParamsInfo) but adds @Sort and
            // @Direct and leaves out @OrderMode. The DataSet is returned unmapped and undisposed,
            // so the caller must dispose it.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@RestId", objParamInfo.RestId);
            _DP.addParamenters("@RestUserId", objParamInfo.RestUserId);
            _DP.addParamenters("@UserType", objParamInfo.UserType);
            _DP.addParamenters("@UserId", objParamInfo.UserId);
            _DP.addParamenters("@UserEmail", objParamInfo.UserEmail);
            _DP.addParamenters("@OrderId", objParamInfo.OrderId);
            _DP.addParamenters("@Name", objParamInfo.CustomerName);
            _DP.addParamenters("@State", objParamInfo.State);
            _DP.addParamenters("@ProvinceId", objParamInfo.ProvinceId);
            _DP.addParamenters("@CityId", objParamInfo.CityId);
            _DP.addParamenters("@RegionId", objParamInfo.RegionId);
            _DP.addParamenters("@ZoneId", objParamInfo.ZoneId);
            _DP.addParamenters("@AreaId", objParamInfo.AreaId);
            _DP.addParamenters("@RoomName", objParamInfo.RoomName);
            _DP.addParamenters("@BeginDateTime", objParamInfo.BeginDateTime);
            _DP.addParamenters("@EndDateTime", objParamInfo.EndDateTime);
            _DP.addParamenters("@BeginDeliverDate", objParamInfo.BeginDeliverDate);
            _DP.addParamenters("@EndDeliverDate", objParamInfo.EndDeliverDate);
            _DP.addParamenters("@SourceId", objParamInfo.SourceId);
            _DP.addParamenters("@PageIndex", objParamInfo.PageIndex);
            _DP.addParamenters("@PageSize", objParamInfo.PageSize);
            _DP.addParamenters("@phone", objParamInfo.Phone);

            _DP.addParamenters("@Sort", objParamInfo.Sort);
            _DP.addParamenters("@Direct", objParamInfo.Direct);            
            
            DataSet ds = _DP.execSPGetDataSet("sp_Order_General_getList");
            return ds; 
        }        
        #endregion

        #region 获取客户名称列表
        /// <summary>
        /// 获取客户名称列表
        /// </summary>
        /// <param name="UserType">4-管理员 2-经理</param>
        /// <returns></returns>
        public DataTable GetCustomerList(int UserType,string CustomerName)
        {
            // Both arguments go to sp_Order_CustomerName_getList as given, and its table is
            // returned unchanged.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserType", UserType);
            _DP.addParamenters("@CustomerName", CustomerName);
            return _DP.execSPGetDataTable("sp_Order_CustomerName_getList"); 
        }
        #endregion
        #region OrderInfo
        /// <summary>
        /// 普通订单
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public GeneralOrderInfo GetGeneralOrderInfo(int OrderId)
        {
            // Returns null when the procedure yields no row. Otherwise the full converter maps it,
            // so the row must carry every column ConvertToGeneralOrderInfo(dr) reads.
            _DP = new SqlDataport();
            _DP.addParamenters("@OrderId", OrderId);
            DataRow dr = _DP.execSPGetDataRow("sp_Order_General_getInfo");
            if (dr != null)
                return ConvertToGeneralOrderInfo(dr);
            else
                return null;
        }
        /// <summary>
        /// 普通外卖单
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public CommonOrderInfo GetCommonOrderInfo(int OrderId)
        {
            // A null row gives null. A found row is converted with one extra query for its detail
            // lines, which replaces _DP after the header row has already been read.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            DataRow dr = _DP.execSPGetDataRow("sp_Order_Common_getInfo");
            if (dr != null)
                return this.ConvertToCommonOrderInfo(dr);
            else
                return null;
        }
        /// <summary>
        /// 套菜订单
        /// </summary>
        /// <param name="OrderId"></param>
        /// <returns></returns>
        public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
        {
            // Same pattern as GetCommonOrderInfo, but against the suite-menu procedures. The
            // returned object also carries OrderMode.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            DataRow dr = _DP.execSPGetDataRow("sp_Order_SuiteMenu_getInfo");
            if (dr != null)
                return ConvertToSuiteMenuOrderInfo(dr);
            else
                return null;
        }
        #endregion

        #region DetailInfo
        /// <summary>
        /// Always returns a list: an empty one when the table is null or has no rows, otherwise one
        /// new object per row in row order.
        /// </summary>
        public IList<CommonOrderDetailInfo> GetCommonDetailInfoByOrderId(int OrderId)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            DataTable dt = _DP.execSPGetDataTable("sp_Order_Common_getDetailListByOrderId");
            IList<CommonOrderDetailInfo> Infos = new List<CommonOrderDetailInfo>();
            // This starting object is never added. Each row assigns a fresh instance before adding
            // it, so list entries never share one object.
            CommonOrderDetailInfo info = new CommonOrderDetailInfo();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    info = new CommonOrderDetailInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.OrderId = int.Parse(dr["orderID"].ToString());
                    info.MenuId = int.Parse(dr["menuID"].ToString());
                    info.MenuName = dr["MenuName"].ToString();
                    info.Amount = int.Parse(dr["amount"].ToString());
                    // Price and MenuSum are parsed as decimal, while order totals elsewhere in
                    // this class are float. Both parse with the current culture.
                    info.Price = decimal.Parse(dr["price"].ToString());
                    info.MenuSum = decimal.Parse(dr["menuSum"].ToString());
                    Infos.Add(info);
                }
            }
            return Infos;
        }

        /// <summary>
        /// Mirrors GetCommonDetailInfoByOrderId for suite-menu lines, reading more columns per row.
        /// Any NULL among the parsed numeric columns throws FormatException.
        /// </summary>
        public IList<SuiteMenuOrderDetailInfo> GetSuteMenuDetailInfoByOrderId(int OrderId)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            DataTable dt = _DP.execSPGetDataTable("sp_Order_SuiteMenu_getDetailListByOrderId");
            IList<SuiteMenuOrderDetailInfo> Infos = new List<SuiteMenuOrderDetailInfo>();
            SuiteMenuOrderDetailInfo info = new SuiteMenuOrderDetailInfo();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    info = new SuiteMenuOrderDetailInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.OrderId = int.Parse(dr["orderID"].ToString());
                    info.MenuId = int.Parse(dr["menuID"].ToString());
                    info.MenuName = dr["MenuName"].ToString();
                    info.MenuContent = dr["menuContent"].ToString();
                    info.ConfigId = int.Parse(dr["configID"].ToString());
                    info.M1 = int.Parse(dr["m1"].ToString());
                    info.M2 = int.Parse(dr["m2"].ToString());
                    info.M3 = int.Parse(dr["m3"].ToString());
                    info.M4 = int.Parse(dr["m4"].ToString());
                    info.M5 = int.Parse(dr["m5"].ToString());
                    info.M6 = int.Parse(dr["m6"].ToString());
                    info.M7 = int.Parse(dr["m7"].ToString());
                    info.Amount = int.Parse(dr["amount"].ToString());
                    info.Price = decimal.Parse(dr["price"].ToString());
                    // The integral column is read as int here, while the order-level value from
                    // GetIntegralByRules is a float.
                    info.Integral = int.Parse(dr["integral"].ToString()); 
                    info.MenuSum = decimal.Parse(dr["menuSum"].ToString());
                    Infos.Add(info);
                }
            }
            return Infos;
        }
        #endregion

        /// <summary>
        /// 获取用户最后一次下单信息
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public GeneralOrderInfo GetLastGeneralOrderInfo(int UserId)
        {
            // Returns null when the user has no matching row. Otherwise the full converter is
            // used, so every column it reads must be present.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            DataRow dr = _DP.execSPGetDataRow("sp_Order_General_getLastInfo");
            if (dr != null)
                return ConvertToGeneralOrderInfo(dr);
            else
                return null;
        }

        #region 指定的日期内的订单统计
        /// <summary>
        /// 指定的日期内的订单统计
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="BeginDeliverDate"></param>
        /// <param name="EndDeliverDate"></param>
        /// <returns>DataRow TotalCount-总数量 TotalPrice-總金額 SucceedCount-訂單成功數量 SucceedPrice-訂單成功數量金額</returns>
        public OrderSumInfo GetOrderSumInfo(int areaId,int UserId, int RestId, DateTime? BeginDeliverDate, DateTime? EndDeliverDate)
        {
            // A missing date bound is omitted rather than sent as null. When no row comes back,
            // the returned object keeps its default zero values.
            OrderSumInfo orderSumInfo = new OrderSumInfo();
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@areaId", areaId);
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@RestId", RestId);
            if (BeginDeliverDate != null)
                _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate.Value);
            if (EndDeliverDate != null)
                _DP.addParamenters("@EndDeliverDate", EndDeliverDate.Value);
            DataRow dr = _DP.execSPGetDataRow("sp_Order_getSumInfo");
            if (dr!=null)
            {
                // The counts parse as int and the amounts as float. A NULL aggregate, as SUM gives
                // over zero rows, becomes an empty string and throws FormatException.
                orderSumInfo.TotalCount = int.Parse(dr["TotalCount"].ToString());//订单总数
                orderSumInfo.TotalPrice = float.Parse(dr["TotalPrice"].ToString());//订单总额
                orderSumInfo.SucceedCount = int.Parse(dr["SucceedCount"].ToString());//订单成功总数
                orderSumInfo.SucceedPrice = float.Parse(dr["SucceedPrice"].ToString());//订单成功总额
            
            }
            return orderSumInfo;
        }
        /// <summary>
        /// 指定的日期内的订单统计指定餐厅
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="BeginDeliverDate"></param>
        /// <param name="EndDeliverDate"></param>
        /// <returns>DataRow TotalCount-总数量 TotalPrice-總金額 SucceedCount-訂食成功數量 SucceedPrice-成功金額</returns>
        public OrderSumInfo GetOrderSumInfo(int areaId, int UserId, int RestId, DateTime? BeginDeliverDate, DateTime? EndDeliverDate,int  OrderId,string CustomerName,string tel,int orderMode)
        {
            // Extended filter set for the same sp_Order_getSumInfo. Besides the four totals, it
            // reads a DeductPrice column, which this overload expects the result row to contain.
            OrderSumInfo orderSumInfo = new OrderSumInfo();
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@areaId", areaId);
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@RestId", RestId);
            _DP.addParamenters("@OrderId", OrderId);
            _DP.addParamenters("@CustomerName", CustomerName);
            _DP.addParamenters("@telphone", tel);
            _DP.addParamenters("@OrderMode", orderMode);
            if (BeginDeliverDate != null)
                _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate.Value);
            if (EndDeliverDate != null)
                _DP.addParamenters("@EndDeliverDate", EndDeliverDate.Value);
            DataRow dr = _DP.execSPGetDataRow("sp_Order_getSumInfo");
            if (dr != null)
            {
                orderSumInfo.TotalCount = int.Parse(dr["TotalCount"].ToString());//订单总数
                orderSumInfo.TotalPrice = float.Parse(dr["TotalPrice"].ToString());//订单总额
                orderSumInfo.SucceedCount = int.Parse(dr["SucceedCount"].ToString());//订单成功总数
                orderSumInfo.SucceedPrice = float.Parse(dr["SucceedPrice"].ToString());//订单成功总额
                orderSumInfo.DeductPrice = float.Parse(dr["DeductPrice"].ToString());//优惠总额

            }
            return orderSumInfo;
        }
        #endregion

        #region 获取订单总数
        public int GetCountByState(int UserId, int State, DateTime? BeginDeliverDate, DateTime? EndDeliverDate)
        {
            _DP = new SqlDataport();
            _DP.addParamenters("@RestUserId", UserId);
            _DP.addParamenters("@State", State);
            if (BeginDeliverDate != null)
                _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate);
            if (EndDeliverDate != null)
                _DP.addParamenters("@EndDeliverDate", EndDeliverDate);
            return _DP.execSPScalar("sp_Order_getCountByState");
        }
        #endregion

        /// <summary>
        /// 根据时间范围获取订单统计
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="BeginDeliverDate"></param>
        /// <param name="EndDeliverDate"></param>
        /// <returns></returns>
        public DataTable GetOrderStatisticsByDateSpan(int UserId, DateTime BeginDeliverDate, DateTime EndDeliverDate)
        {
            // Both bounds are non-nullable and always sent. The table returns unmapped.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@BeginDeliverDate", BeginDeliverDate);
            _DP.addParamenters("@EndDeliverDate", EndDeliverDate);
            return _DP.execSPGetDataTable("sp_Order_MyOrder_getByDateSpan");
        }

        /// <summary>
        /// 根据月计算
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Years"></param>
        /// <returns></returns>
        public DataTable GetOrderStatisticsByMonths(int UserId, int Years)
        {
            // Sends the user and year, and returns the procedure's table as is.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@Years", Years);
            return _DP.execSPGetDataTable("sp_Order_MyOrder_getByMonths");
        }
        /// <summary>
        /// 根据天计算
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Years"></param>
        /// <param name="Months"></param>
        /// <returns></returns>
        public DataTable GetOrderStatisticsByDays(int UserId, int Years, int Months)
        {
            // Like GetOrderStatisticsByMonths with an added month parameter.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@Years", Years);
            _DP.addParamenters("@Months", Months);
            return _DP.execSPGetDataTable("sp_Order_MyOrder_getByDays");
        }

        #region 订单状态管理
        #region Comon订单状态管理
        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="OrderId"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public bool UpdateCommonOrderState(int OrderId, int State)
        {
            // Returns true only when the procedure's scalar is exactly 1. Any other value, such as
            // 0 or 2, gives false.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            _DP.addParamenters("@State", State);
            if (_DP.execSPScalar("sp_Order_Common_updateState") == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Sends a Type value as well and returns whatever row sp_Order_updateState yields, null
        /// included, without conversion.
        /// </summary>
        public DataRow UpdateCommonOrderStateReturnDataRow(int OrderId, int State,int Type)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            _DP.addParamenters("@State", State);
            _DP.addParamenters("@Type", Type);
            return _DP.execSPGetDataRow("sp_Order_updateState");
        }
        public DataRow GetActiveIntegral(DateTime deliverdate)
        {
            try
            {                
                _DP = new SqlDataport();
                // Picks one rate row whose window covers the date. The end bound is
                // dateAdd(d,1,endTime), so for an endTime at midnight, deliveries at any time on
                // the end day still match. The date is placed in the text through its default
                // ToString, so its format follows the current culture.
                string commandText=@"select  top 1 rate,integral from tbl_activityIntegralRate
			                        where '" + deliverdate + "'>=startTime and '" + deliverdate + "'<dateAdd(d,1,endTime) and isDelete=0";
                return _DP.getRowResult(commandText);                
            }
            catch { 
                return null;
            }
        }
        #endregion
        #region SuiteMenu订单状态管理
        public bool CheckOrderByUser(int OrderId, int UserId)
        {
            _DP = new SqlDataport();
            // This method uses ClearSqlPareamters on the fresh port, while most others here call
            // DelParamenters.
            _DP.ClearSqlPareamters();
            _DP.addParamenters("@orderId", OrderId);
            _DP.addParamenters("@userId",UserId);
            // Any positive count means the order belongs to a shop the user runs. Zero or a negative
            // value means it does not.
            int result = _DP.execSPScalar("dp_CheckOrderByUserId");
            if (result > 0)
            {
                return true;
            }
            else 
            {
                return false;
            }
            
        }
        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <param name="OrderId"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public bool UpdateSuiteMenuOrderState(int OrderId,int State)
        {
            // The suite-menu counterpart of UpdateCommonOrderState. It is true only when the
            // scalar equals 1.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            _DP.addParamenters("@State", State);
            if (_DP.execSPScalar("sp_Order_SuiteMenu_updateState") == 1)
                return true;
            else
                return false;
        }
        #endregion
        #region 取消订单
        public bool CancelCommonOrder(int OrderId)
        {
            // Cancels through a dedicated procedure rather than a state update, and reports true
            // only for a scalar of exactly 1.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            if (_DP.execSPScalar("sp_Order_Common_cancelOrder") == 1)
                return true;
            else
                return false;
        }

        public bool CancelSuiteMenuOrder(int OrderId)
        {
            // Suite-menu counterpart of CancelCommonOrder, with the same rule that the scalar must
            // be exactly 1.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@OrderId", OrderId);
            if (_DP.execSPScalar("sp_Order_SuiteMenu_cancelOrder") == 1)
                return true;
            else
                return false;
        }
        #endregion
        #endregion

        #region hasten order
        #region 我的投诉
        public bool AppendHastenOrder(HastenOrderInfo objInfo)
        {
            // Success here is any scalar above zero, not exactly 1 as in the update methods. For
            // example, a returned 57 gives true, while 0 or a negative value gives false.
            _DP = new SqlDataport();
            _DP.addParamenters("@RestId", objInfo.RestId);
            _DP.addParamenters("@OrderId", objInfo.OrderId);
            _DP.addParamenters("@UserId", objInfo.UserId);
            _DP.addParamenters("@userContent", objInfo.UserContent);
            if (_DP.execSPScalar("sp_HastenOrder_append") > 0)
                return true;
            else
                return false;
        }
        public HastenOrderListInfo GetHastenOrderList(int UserId, int RestId, int PageIndex, int PageSize)
        {
            // When the DataSet is null, the list is returned with no items and default paging
            // values.
            HastenOrderListInfo hastenOrderList = new HastenOrderListInfo();
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@RestId", RestId);
            _DP.addParamenters("@PageIndex", PageIndex);
            _DP.addParamenters("@PageSize", PageSize);
            DataSet ds = _DP.execSPGetDataSet("sp_HastenOrder_getList");
            if (ds != null)
            {
                // Tables[0] holds one row per hasten record. Unlike GetFirstHastenOrderInfo,
                // RestName is not read here.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    HastenOrderInfo hastenOrderInfo = new HastenOrderInfo();
                    hastenOrderInfo.Id = int.Parse(dr["ID"].ToString());
                    hastenOrderInfo.OrderId = int.Parse(dr["orderID"].ToString());
                    hastenOrderInfo.RestId = int.Parse(dr["restID"].ToString());
                    hastenOrderInfo.UserId = int.Parse(dr["userID"].ToString());
                    hastenOrderInfo.PostTime = DateTime.Parse(dr["postTime"].ToString());
                    hastenOrderInfo.Reply = dr["reply"].ToString();
                    hastenOrderInfo.State = int.Parse(dr["state"].ToString());
                    hastenOrderInfo.UserContent = dr["userContent"].ToString();
                    hastenOrderList.Items.Add(hastenOrderInfo);
                }
                // Tables[1] must contain at least one row. With an empty paging table, Rows[0]
                // throws IndexOutOfRangeException.
                DataRow rd = ds.Tables[1].Rows[0];
                hastenOrderList.PageInfo.PageIndex = int.Parse(rd["PageIndex"].ToString());
                hastenOrderList.PageInfo.PageSize = int.Parse(rd["PageSize"].ToString());
                hastenOrderList.PageInfo.TotalCount = int.Parse(rd["TotalCount"].ToString());
                hastenOrderList.PageInfo.TotalPage = int.Parse(rd["TotalPage"].ToString());
            }
            return hastenOrderList;
        }
        #endregion

        #region 客服中心
        public HastenOrderInfo GetFirstHastenOrderInfo(int UserId)
        {
            // Returns null when the procedure gives no row. Unlike the other two hasten readers,
            // this one also maps RestName.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            DataRow dr = _DP.execSPGetDataRow("sp_HastenOrder_getFirstInfo");
            if (dr != null)
            {
                HastenOrderInfo hastenOrderInfo = new HastenOrderInfo();
                hastenOrderInfo.Id = int.Parse(dr["ID"].ToString());
                hastenOrderInfo.OrderId = int.Parse(dr["orderID"].ToString());
                hastenOrderInfo.RestId = int.Parse(dr["restID"].ToString());
                hastenOrderInfo.RestName = dr["RestName"].ToString();
                hastenOrderInfo.UserId = int.Parse(dr["userID"].ToString());
                hastenOrderInfo.PostTime = DateTime.Parse(dr["postTime"].ToString());
                hastenOrderInfo.Reply = dr["reply"].ToString();
                hastenOrderInfo.State = int.Parse(dr["state"].ToString());
                hastenOrderInfo.UserContent = dr["userContent"].ToString();
                return hastenOrderInfo;
            }
            else
                return null;
        }
        #endregion

        #region 客户中心
        public HastenOrderInfo GetLastHastenOrderInfo(int UserId, int OrderId)
        {
            // Filters by both user and order and returns null when no row comes back. The row is
            // mapped without RestName.
            _DP = new SqlDataport();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@OrderId", OrderId);
            DataRow dr = _DP.execSPGetDataRow("sp_HastenOrder_getLastInfo");
            if (dr != null)
            {
                HastenOrderInfo hastenOrderInfo = new HastenOrderInfo();
                hastenOrderInfo.Id = int.Parse(dr["ID"].ToString());
                hastenOrderInfo.OrderId = int.Parse(dr["orderID"].ToString());
                hastenOrderInfo.RestId = int.Parse(dr["restID"].ToString());
                hastenOrderInfo.UserId = int.Parse(dr["userID"].ToString());
                hastenOrderInfo.PostTime = DateTime.Parse(dr["postTime"].ToString());
                hastenOrderInfo.Reply = dr["reply"].ToString();
                hastenOrderInfo.State = int.Parse(dr["state"].ToString());
                hastenOrderInfo.UserContent = dr["userContent"].ToString();
                return hastenOrderInfo;
            }
            else
                return null;
        }
        #endregion

        #region 客服中心
        public int GetLastHastenOrderId()
        {
            // Takes no parameters and returns the scalar from sp_GetLastHastenOrderId as is.
            _DP = new SqlDataport();
            return _DP.execSPScalar("sp_GetLastHastenOrderId");
        }
        public int GetLastOrderId(int LastHastenOrderId)
        {
            // The argument is sent as @id, and the procedure's scalar is returned unchanged.
            _DP = new SqlDataport();
            _DP.addParamenters("@id", LastHastenOrderId);
            return _DP.execSPScalar("sp_GetLastOrderId");
        }
        //餐厅回复
        public bool UpdateHastenOrderReply(int HastenOrderId, int Sign)
        {
            // Returns true only when the scalar is exactly 1.
            _DP = new SqlDataport();
            _DP.addParamenters("@Id", HastenOrderId);
            _DP.addParamenters("@Sign", Sign);
            if (_DP.execSPScalar("sp_HastenOrder_updateReply") == 1)
                return true;
            else
                return false;
        }
        public bool UpdateLastHastenOrderState(int LastHastenOrderId, int Sign)
        {
            // Same exactly-1 rule as UpdateHastenOrderReply, applied to
            // sp_UpdateLastHastenOrderState with @id and @Sign.
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@id", LastHastenOrderId);
            _DP.addParamenters("@Sign", Sign);
            if (_DP.execSPScalar("sp_UpdateLastHastenOrderState") == 1)
                return true;
            else
                return false;
        }
        #endregion
        #endregion
        #region Report
        #region ReserveOrderReport
        /// <summary>
        /// 预定报表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="days"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable ReserveOrderReport(string startTime, string endTime,int days, int state)
        {
            // The time bounds arrive as strings and are passed without parsing, so any date
            // conversion happens in the database. Each parameter is added under its own name.
            _DP = new SqlDataport();
            _DP.addParamenters("@startTime", startTime);
            _DP.addParamenters("@endTime", endTime);            
            _DP.addParamenters("@state", state);
            _DP.addParamenters("@days", days);
            return _DP.execSPGetDataTable("sp_ReserveReport");
        }
        #endregion

        #region ReserveAnalyzeReport
        /// <summary>
        /// 预定分析报表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataTable ReserveAnalyzeReport(string startTime, string endTime, int state)
        {
            // Like ReserveOrderReport without the days value. The table is returned unchanged.
            _DP = new SqlDataport();
            _DP.addParamenters("@startTime", startTime);
            _DP.addParamenters("@endTime", endTime);
            _DP.addParamenters("@state", state);
            return _DP.execSPGetDataTable("sp_ReserveAnalyze");
        }
        #endregion
        #endregion

        #region GetIntegralByRules
        public float GetIntegralByRules(float total)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            // Builds a three-statement batch: it declares an output variable, runs the rules
            // procedure with total and that variable, then selects the variable as a one-column
            // row.
            string commandText = "declare @orderIntegral float;";
            // total is written into the text with float's default ToString, so its format follows
            // the current culture. For example, 35.5 appears as 35.5 where the decimal separator
            // is a dot.
            commandText += "exec [sp_Order_getIntegralByRules] " + total + ",@orderIntegral output;";
            commandText += "select @orderIntegral;";
            DataRow dr = _DP.getRowResult(commandText);
            // Reads the first column of the row. A NULL output becomes an empty string and
            // float.Parse throws FormatException; a null row throws NullReferenceException.
            return float.Parse(dr[0].ToString());
        }
        #endregion

        #region 后台，未确认订单
        public int NoCheckOrder()
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();

            // Counts every row in the view with state 0, with no user or date filter.
            string commandText = "select count(id) from v_order_generalList where state = 0";

            DataRow dr = _DP.getRowResult(commandText);
            // The count is read from the first column of the single result row and converted
            // through its string form.
            return Convert.ToInt32(dr[0].ToString());
        }
        #endregion

        #region

        /// <summary>
        /// 获取用户订单数
        /// </summary>
        /// <param name="state">-3:全部 -4:明日及以后的未确认订单 其他:指定状态</param>
        public int getStateOrderCount(int state, string userid) {
            _DP = new SqlDataport();
            _DP.DelParamenters();

            int userIdValue;
            // If userid is not an integer, TryParse leaves 0, so "abc" yields a query for userid
            // 0.
            int.TryParse(userid, out userIdValue);
            string commandText = "";
            // The text is chosen by state. -3 filters on the user only. -4 adds state 0 and a
            // deliver date at or after midnight tomorrow, written as ">" or "=" against
            // DateTime.Today.AddDays(1). Any other value filters on that exact state.
            if (state == -3)
                commandText = "select count(id) from v_order_generalList where userid=" + userIdValue;
            else if (state == -4)
                commandText = "select count(id) from v_order_generalList where state = 0 and (deliverdate >'" + DateTime.Today.AddDays(1) + "' or deliverdate='" + DateTime.Today.AddDays(1) + "') and userid=" + userIdValue;
            else
                commandText = "select count(id) from v_order_generalList where userid=" + userIdValue + " and state =" + state;
            
            // Each branch returns a single count row, whose first column is converted to int
            // through its string form.
            DataRow dr = _DP.getRowResult(commandText);
            return Convert.ToInt32(dr[0].ToString());
        }

        #endregion

        #region 新版取消订单
        public System.Data.DataSet GetOrderCancelList(sydania.Model.ObjOrderParam param) {
            
            _DP = new SqlDataport();
            // param.OrderInfo must be non-null, since its State is read here. The caller owns the
            // returned DataSet from dp_GetCacelOrder.
            _DP.addParamenters("@startDate", param.StartDate);
            _DP.addParamenters("@EndDate", param.EndDate);
            _DP.addParamenters("@state", param.OrderInfo.State);
            _DP.addParamenters("@pageSize", param.PageSize);
            _DP.addParamenters("@pageIndex", param.PageIndex);
            return _DP.execSPGetDataSet("dp_GetCacelOrder");
            
        }
        /// <summary>
        /// 取消订单信息查询
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public OrderCancelInfo GetOrderCancelInfo(int orderId) {
            _DP = new SqlDataport();
            _DP.addParamenters("@orderID", orderId);
            DataTable dr = _DP.execSPGetDataTable("dp_OrderCancel_get");
            OrderCancelInfo info = new OrderCancelInfo();
            // A null table returns an info object with all defaults and OrderId left unset. A
            // table with no rows makes Rows[0] throw, and a NULL CancelType or operator id makes
            // Convert.ToInt32 throw InvalidCastException.
            if (dr != null) {
                info.OrderId = orderId;
                info.CancelType = Convert.ToInt32(dr.Rows[0]["CancelType"]);
                info.CancelTypeName = Convert.ToString(dr.Rows[0]["CancelTypeName"]);
                info.CancelNote = Convert.ToString(dr.Rows[0]["CancelNote"]);
                info.OperatorRole = Convert.ToInt32(dr.Rows[0]["OperatorRole"]);
                info.OperatorUserId = Convert.ToInt32(dr.Rows[0]["OperatorUserId"]);
                info.OperatorUserIp = dr.Rows[0]["OperatorUserIp"].ToString();
                info.UpdateTime = Convert.ToString(dr.Rows[0]["UpdateTime"]);      
            }
            return info;
        }

        /// <summary>
        /// 录入取消信息
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public int SetOrderCancel(OrderCancelInfo info) {
            // The OperatorUserIp on info is not read. The address sent comes from Global.IPAddress
            // at the time of the call.
            _DP = new SqlDataport();
            _DP.addParamenters("@orderID", info.OrderId);           //订单编号
            _DP.addParamenters("@OperatorRole", info.OperatorRole); //取消订单角色
            _DP.addParamenters("@OperatorUserId", info.OperatorUserId); //取消订单用户编号
            _DP.addParamenters("@CancelType", info.CancelType);     //取消原因
            _DP.addParamenters("@CancelNote", info.CancelNote);     //取消原因备注
            _DP.addParamenters("@UpdateTime", info.UpdateTime);     //取消时间
            _DP.addParamenters("@OperatorUserIP", Global.IPAddress);//取消用户客户端地址            
            return _DP.execSPScalar("dp_OrderCancel_set");
        }

        public DataTable OrderCancelTypeGetList(int Id)
        {
            // Sends the id to dp_OrderCancelType_get and returns its table unchanged.
            _DP = new SqlDataport();
            _DP.addParamenters("@Id", Id);
            return _DP.execSPGetDataTable("dp_OrderCancelType_get");
        }

        #endregion

        #region 后台-查询非注册用户
        /// <summary>
        /// 后台-查询非注册用户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetOrderUserInfoList(OrderUserInfo param) {
            // Both the mobile and phone filters are sent as given, and the table comes back
            // unmapped.
            _DP = new SqlDataport();
            _DP.addParamenters("@mobile", param.Mobile);
            _DP.addParamenters("@phone", param.Phone);
           return _DP.execSPGetDataTable("sp_GetOrderUserInfoList");
        }
        /// <summary>
        /// 后台—删除非注册用户预约信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int DeleteOrderUserInfo(int id) {
            _DP = new SqlDataport();
            // The id is written straight into the delete text. The method returns whatever
            // getScalarResult reports for that command.
            string commandText = "delete tbl_orderuserinfo where id="+id;
            return _DP.getScalarResult(commandText);
        }

        #endregion        
    }
}
