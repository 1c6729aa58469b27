/*
 * Writes one-price activity orders and reads orders and a restaurant's activity rule through
 * stored procedures on one shared SqlDataport. Each method calls ClearSqlPareamters on the
 * dataport, adds named parameters, then runs a procedure as a scalar, table or single-row call.
 * Rows come back as strings and are parsed into OrderInfo or RuleInfo objects. GetOrderInfo is
 * built on GetOrderList, passing a zero restaurant id and no date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using sydania.Model.Activity.OnePrice;

namespace sydania.DataProviders.Activity
{
    public class OnePrice : sydania.IDAL.Activity.OnePrice
    {
        /// <summary>
        /// One SqlDataport serves every method of this instance, which is why each method clears
        /// its parameters before adding its own.
        /// </summary>
        private SqlDataport dataport = new SqlDataport();

        #region sydania.IDAL.Activity.OnePrice Members

        public int OrderAppend(sydania.Model.Activity.OnePrice.OrderInfo info)
        {
            dataport.ClearSqlPareamters();

            // The caller-supplied Id is sent along with the order fields, and the procedure's
            // scalar result is returned unchanged as the method's int result.
            dataport.addParamenters("@Id", info.Id);
            dataport.addParamenters("@UserId", info.UserId);
            dataport.addParamenters("@RestId", info.RestId);
            dataport.addParamenters("@ContactPerson", info.ContactPerson);
            dataport.addParamenters("@ContactTel", info.ContactTel);
            dataport.addParamenters("@AreaId", info.AreaId);
            dataport.addParamenters("@Address",info.Address);
            dataport.addParamenters("@DeliveryTime", info.DeliveryTime);
            dataport.addParamenters("@Total", info.Total);
            // The model property MeneName is the value bound to the @MenuName parameter, and the
            // same column is read back into MeneName in GetOrderList.
            dataport.addParamenters("@MenuName",info.MeneName);
            dataport.addParamenters("@Remark",info.Remark);
            return dataport.execSPScalar("dp_Activity_OnePrice_Order_append");
        }

        public IList<sydania.Model.Activity.OnePrice.OrderInfo> GetOrderList(int orderId, int restId, DateTime? postDate)
        {
            dataport.ClearSqlPareamters();
            dataport.addParamenters("@OrderId", orderId);
            dataport.addParamenters("@RestId", restId);
            // @PostDate is added only when a date is given, so with null the procedure runs
            // without that parameter.
            if (postDate != null)
                dataport.addParamenters("@PostDate", postDate);
            List < sydania.Model.Activity.OnePrice.OrderInfo > list = new List<sydania.Model.Activity.OnePrice.OrderInfo>();
            DataTable dt = dataport.execSPGetDataTable("dp_Activity_Oneprice_Order_GetList");
            // A missing table yields null, while a table with no rows yields an empty list, so
            // callers must handle both.
            if (dt == null)
                return null;
            foreach (DataRow row in dt.Rows)
            {
                sydania.Model.Activity.OnePrice.OrderInfo order = new sydania.Model.Activity.OnePrice.OrderInfo();
                // Each column is read through ToString and parsed; a database NULL turns into an
                // empty string, on which int.Parse, DateTime.Parse and float.Parse throw
                // FormatException.
                order.Id = int.Parse(row["Id"].ToString());
                order.RestId = int.Parse(row["RestId"].ToString());
                order.RestName = row["RestName"].ToString();
                order.UserId = int.Parse(row["UserId"].ToString());
                order.MeneName = row["MenuName"].ToString();
                order.RestPhone = row["RestPhone"].ToString();
                order.RestMobile = row["RestMobile"].ToString();
                order.NickName = row["NickName"].ToString();
                order.AreaId = int.Parse(row["AreaId"].ToString());
                order.AreaName = row["AreaName"].ToString();
                order.RegionName = row["RegionName"].ToString();
                // DateTime.Parse and float.Parse use the current culture, so the text form of
                // these values must match it.
                order.PostTime = DateTime.Parse(row["PostTime"].ToString());
                order.DeliveryTime = DateTime.Parse(row["DeliveryTime"].ToString());
                order.Total = float.Parse(row["Total"].ToString());
                order.ContactPerson = row["ContactPerson"].ToString();
                order.ContactTel = row["ContactTel"].ToString();
                order.Address = row["Address"].ToString();
                order.Remark = row["Remark"].ToString();
                list.Add(order);
            }
            return list;
        }

        public int GetOrderListAmount(int userId, int restId, DateTime? postDate)
        {
            dataport.ClearSqlPareamters();
            // This count query takes a user id where GetOrderList takes an order id, and the
            // optional @PostDate follows the same rule.
            dataport.addParamenters("@userID", userId);
            dataport.addParamenters("@RestId", restId);
            if (postDate != null)
                dataport.addParamenters("@PostDate", postDate);
            List<sydania.Model.Activity.OnePrice.OrderInfo> list = new List<sydania.Model.Activity.OnePrice.OrderInfo>();
            return dataport.execSPScalar("[dp_Activity_Oneprice_Order_GetListAmount]");
        }

        public sydania.Model.Activity.OnePrice.OrderInfo GetOrderInfo(int orderId)
        {
            // Order lookup reuses the list query with restId 0 and no date; for orderId 5 it
            // returns the first row found, or null when the table is missing or empty.
            IList<sydania.Model.Activity.OnePrice.OrderInfo> list = GetOrderList(orderId, 0,null);
            if (list == null)
                return null;
            if (list.Count ==0 )
                return null;
            return list[0];
        }

        public RuleInfo GetRuleInfoByRestId(int restId)
        {
            dataport.ClearSqlPareamters();
            dataport.addParamenters("@RestId", restId);
            DataRow row = dataport.execSPGetDataRow("dp_Activity_OnePrice_Rule_getInfoByRestId");
            // A missing rule row gives null instead of a RuleInfo with default values.
            if (row == null)
                return null;
            RuleInfo rule = new RuleInfo();
            rule.MenuName = row["MenuName"].ToString();
            rule.PhotoPath = row["PhotoPath"].ToString();
            // Count and both times are parsed from text, so a NULL in any of them throws
            // FormatException.
            rule.Count = int.Parse(row["Count"].ToString());
            rule.BeginTime = DateTime.Parse(row["BeginTime"].ToString());
            rule.EndTime = DateTime.Parse(row["EndTime"].ToString());
            return rule;
        }

        #endregion
    }
}
