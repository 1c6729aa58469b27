/*
 * Declares the complaint data contract: callers pass user ids, date ranges or ComplainInfo objects
 * and get back a DataTable, a typed list, a count or a bool success flag.
 */
using System;
using System.Collections.Generic;
using sydania.Model;
namespace sydania.IDAL.Complain
{
    /// <summary>
    /// Data access for user complaints about orders.
    /// </summary>
    public interface IComplain
    {
        System.Data.DataTable GetRestListByUserId(int UserId);
        bool AppendComplainInfo(ComplainInfo objInfo);
        /// <summary>
        /// Sign and the StartDate to EndDate range are the only filters.
        /// </summary>
        IList<ComplainInfo> GetComplainList(int Sign, DateTime StartDate, DateTime EndDate);
        bool UpdateComplainListState( ComplainInfo CI);
        int GetUntreatedComplainCount(DateTime StartDate, DateTime EndDate);
    }
}
