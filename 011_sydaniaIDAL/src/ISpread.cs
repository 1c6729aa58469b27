/*
 * Declares data access for point rules and referral features. Most rule kinds follow one pattern:
 * a select by id, usually with a page size and index, then add, update and delete calls that each
 * take a SystemLog beside the rule. The rule-class calls take a table name as a parameter, so one
 * set of methods serves several rule tables. Reports, point-money exchange records, referral
 * search and manual point operations complete the set.
 */
using System.Data;
using System.Collections.Generic;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for point rules, exchanges, referrals and their reports.
    /// </summary>
    public interface ISpread
    {
        /// <summary>
        /// Activity point rates are read as a list by id or as a page;
        /// ActivityIntegralRateInfoSameGet takes a start and an end string and returns one DataRow.
        /// </summary>
        IList<ActivityIntegralRate> ActivityIntegralRateInfoSelect(int id);
        DataTableData ActivityIntegralRateInfoSelect(int pagesize, int pageindex);
        DataRow ActivityIntegralRateInfoSameGet(string start, string end);
        /// <summary>
        /// Add and update each exist in two forms: one returns a bool, and the variant ending in 1
        /// returns an int instead.
        /// </summary>
        bool ActivityIntegralRateInfoAdd(ActivityIntegralRate OIRI, SystemLog sl);
        int ActivityIntegralRateInfoAdd1(ActivityIntegralRate OIRI, SystemLog sl);
        bool ActivityIntegralRateInfoUpdate(ActivityIntegralRate OIRI, SystemLog sl);
        int ActivityIntegralRateInfoUpdate1(ActivityIntegralRate OIRI, SystemLog sl);
        bool ActivityIntegralRateInfoDelete(ActivityIntegralRate OIRI, SystemLog sl);
        /// <summary>
        /// Reserve point rates are selected by id together with a class id.
        /// </summary>
        IList<ReserveIntegralRate> ReserveIntegralRateInfoSelect(int id, int classID);
        bool ReserveIntegralRateInfoAdd(ReserveIntegralRate OIRI, SystemLog sl);
        bool ReserveIntegralRateInfoUpdate(ReserveIntegralRate OIRI, SystemLog sl);
        bool ReserveIntegralRateInfoDelete(ReserveIntegralRate OIRI, SystemLog sl);
        /// <summary>
        /// Point-to-money rates are listed by id, or read as DataTableData from an IntegralMoney
        /// filter.
        /// </summary>
        IList<IntegralMoney> IntegralMoneyRateInfoSelect(int id);
        DataTableData IntegralMoneyRateInfoSelect(IntegralMoney info);
        bool IntegralMoneyRateInfoAdd(IntegralMoney OIRI, SystemLog sl);
        bool IntegralMoneyInfoUpdate(IntegralMoney OIRI, SystemLog sl);
        bool IntegralMoneyRateInfoDelete(IntegralMoney OIRI, SystemLog sl);
        /// <summary>
        /// Order-level money rates follow the same select, add and update shape.
        /// </summary>
        IList<IntegralMoneyOrder> IntegralMoneyOrderRateInfoSelect(int id);
        bool IntegralMoneyOrderRateInfoAdd(IntegralMoneyOrder OIRI, SystemLog sl);
        bool IntegralMoneyOrderRateInfoUpdate(IntegralMoneyOrder OIRI, SystemLog sl);
        DataTable IntegralReport();
        /// <summary>
        /// Filters by id, date strings, state and email, and pages by page size and current index.
        /// </summary>
        DataTableData IntegralMoneyReport(int id, string startDate, string endDate, int state, string email, int pageSize, int currPageIndex);
        int NoCheckMoneyCount();
        /// <summary>
        /// The tableName argument picks which rule-class table is used; delete also takes a child
        /// table name.
        /// </summary>
        DataTableData IntegralRuleClassSelect(string tableName, int pageSize, int currPageIndex);
        int IntegralRuleClassAdd(string tableName, IntegralRuleClass IRC, SystemLog sl);
        int IntegralRuleClassUpdate(string tableName, IntegralRuleClass IRC, SystemLog sl);
        int IntegralRuleClassDelete(string tableName,string childTableName, int ID, SystemLog sl);
        /// <summary>
        /// Referral search and detail take a UserInfo; SpreadCheck takes an extending user id and a
        /// user id and returns an int.
        /// </summary>
        DataTableData SpreadSearch(UserInfo info);
        DataTableData SpreadSearchDetail(UserInfo info);
        int SpreadCheck(int extendUserID, int userID);
        /// <summary>
        /// Registration, order-base, false-order, depth, depth-point and commend-day rules each
        /// repeat this shape: select by id with paging, add with a rule object, update, and delete
        /// by id, all writes returning an int.
        /// </summary>
        DataTableData RegIntegralRuleSelect(int id, int pageSize, int pageIndex);
        int RegIntegralRuleAdd(RegIntegralRule reg, SystemLog sl);
        int RegIntegralRuleUpdate(RegIntegralRule reg, SystemLog sl);
        int RegIntegralRuleDelete(int id, SystemLog sl);
        DataTableData OrderBaseIntegralRuleSelect(int id, int pageSize, int pageIndex);
        int OrderBaseIntegralRuleAdd(OrderBaseIntegralRule order, SystemLog sl);
        int OrderBaseIntegralRuleUpdate(OrderBaseIntegralRule order, SystemLog sl);
        int OrderBaseIntegralRuleDelete(int id, SystemLog sl);
        DataTableData FalseOrderRuleSelect(int id, int pageSize, int pageIndex);
        int FalseOrderRuleAdd(FalseOrderRule order, SystemLog sl);
        int FalseOrderRuleUpdate(FalseOrderRule order, SystemLog sl);
        int FalseOrderRuleDelete(int id, SystemLog sl);
        DataTableData SpreadDepthRuleSelect(int id, int pageSize, int pageIndex);
        int SpreadDepthRuleAdd(SpreadDepthRule spread, SystemLog sl);
        int SpreadDepthRuleUpdate(SpreadDepthRule spread, SystemLog sl);
        int SpreadDepthRuleDelete(int id, SystemLog sl);
        /// <summary>
        /// Depth point rules are also filtered by class id.
        /// </summary>
        DataTableData SpreadDepthIntegralRuleSelect(int id, int classID, int pageSize, int pageIndex);
        int SpreadDepthIntegralRuleAdd(SpreadDepthIntegralRule spread, SystemLog sl);
        int SpreadDepthIntegralRuleUpdate(SpreadDepthIntegralRule spread, SystemLog sl);
        int SpreadDepthIntegralRuleDelete(int id, SystemLog sl);
        DataTableData CommendDayRuleSelect(int id, int pageSize, int pageIndex);
        int CommendDayRuleAdd(CommendDayRule spread, SystemLog sl);
        int CommendDayRuleUpdate(CommendDayRule spread, SystemLog sl);
        int CommendDayRuleDelete(int id, SystemLog sl);
        /// <summary>
        /// Takes the start time, end time and email as strings, plus a state.
        /// </summary>
        DataTable SpreadReport(string startTime,string endTime,string eMail,int state);
        /// <summary>
        /// Applies a float point amount to a user with a source, a point class id and a note, and
        /// passes a SystemLog.
        /// </summary>
        bool IntegralOperat(int userID, int source, float integral, int integralClassID, string note,SystemLog sl);
        /// <summary>
        /// Reads operation records for a user email as a DataSet, paged by index and size.
        /// </summary>
        DataSet GetOperate(string usermail, int pageindex, int pagesize);
    }
}
