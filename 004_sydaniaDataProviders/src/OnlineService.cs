/*
 * Stores online customer-service messages, fetches them by state, session and admin, and counts
 * them, each through its own stored procedure on one shared SqlDataport. The sp field is
 * overwritten at the start of every call, so it only holds the most recent procedure name.
 */
using System.Data;
using sydania.IDAL;
using sydania.Model;


namespace sydania.DataProviders
{
    public class OnlineService : IOnlineService
    {
        private SqlDataport dp = new SqlDataport();
        private string sp = "";

        /// <summary>
        /// Returns the add procedure's result table rather than a scalar, so callers get whatever
        /// rows it selects.
        /// </summary>
        public DataTable OnlineServiceMsgAdd(OnlineServiceMsgInfo info)
        {
            sp = "sp_onlineServiceMsg_add";
            dp.addParamenters("@id", info.ID);
            dp.addParamenters("@sessionID", info.SessionID);
            dp.addParamenters("@adminID", info.AdminID);
            dp.addParamenters("@userID", info.UserID);
            dp.addParamenters("@userName", info.UserName);
            dp.addParamenters("@content", info.Content);
            dp.addParamenters("@ip", info.IP);
            return dp.execSPGetDataTable(sp);
        }
        public DataTable OnlineServiceMsgGet(OnlineServiceMsgInfo info)
        {
            sp = "sp_onlineServiceMsg_get";
            dp.addParamenters("@state", info.State);
            dp.addParamenters("@sessionID", info.SessionID);
            dp.addParamenters("@adminID", info.AdminID);
            dp.addParamenters("@isUpdateState", info.IsUpdateState);
            return dp.execSPGetDataTable(sp);
        }
        /// <summary>
        /// Uses the same state, session and admin filters as OnlineServiceMsgGet, without the
        /// update flag, and returns the procedure's scalar as the amount.
        /// </summary>
        public int OnlineServiceMsgGetAmount(OnlineServiceMsgInfo info)
        {
            sp = "sp_onlineServiceMsg_getAmount";
            dp.addParamenters("@state", info.State);
            dp.addParamenters("@sessionID", info.SessionID);
            dp.addParamenters("@adminID", info.AdminID);
            return dp.execSPScalar(sp);
        }


    }

}
