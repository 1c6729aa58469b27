/*
 * Reads and adds point bids for a group through two stored procedures. Both methods use the one
 * SqlDataport field in the same order: call ClearSqlPareamters, add their own parameters, then run
 * the procedure. GetList turns each returned row into a BidInfo, and Append turns the procedure's
 * scalar into a bool.
 */
using System;
using System.Data;
using System.Collections.Generic;

using sydania.Model.Activity.IntegralSale;
using sydania.IDAL.Activity;

namespace sydania.DataProviders.Activity
{
    public class IntegralSale : IIntegralSale
    {
        private SqlDataport dataport = new SqlDataport();

        public IList<BidInfo> GetList(int groupId, int limit)
        {
            dataport.ClearSqlPareamters();
            dataport.addParamenters("@GroupId", groupId);
            dataport.addParamenters("@limit", limit);

            DataTable dt = dataport.execSPGetDataTable("dp_Activity_IntegralSale_Bid_getList");

            // A null table gives a null result, not an empty list. A table with zero rows gives an
            // empty list.
            if (dt == null)
                return null;

            IList<BidInfo> bidList = new List<BidInfo>();

            foreach (DataRow row in dt.Rows)
            {
                BidInfo objInfo = new BidInfo();

                // A DBNull value becomes an empty string through ToString, so int.Parse throws
                // FormatException on a null column.
                objInfo.Id = int.Parse(row["Id"].ToString());
                objInfo.GroupId = int.Parse(row["GroupId"].ToString());
                objInfo.UserId = int.Parse(row["UserId"].ToString());
                objInfo.Nickname = row["Nickname"].ToString();
                objInfo.Integral = int.Parse(row["Integral"].ToString());
                // DateTime.Parse reads the text with the current culture's date format.
                objInfo.PostTime = DateTime.Parse(row["PostTime"].ToString());

                bidList.Add(objInfo);
            }
            return bidList;
        }


        public bool Append(int groupId, int userId, int integral)
        {
            dataport.ClearSqlPareamters();
            dataport.addParamenters("@GroupId", groupId);
            dataport.addParamenters("@UserId", userId);
            dataport.addParamenters("@Integral", integral);

            int result = dataport.execSPScalar("dp_Activity_IntegralSale_Bid_append");

            // Only a scalar of exactly 1 counts as success. Zero, negative or any other value
            // gives false.
            if (result == 1)
                return true;
            else
                return false;
        }

    }
}
