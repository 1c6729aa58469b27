/*
 * Forwards points and promotion management calls to one shared data-access object and adds no
 * logic of its own. These cover rate tables, rule tables, reports, the points operation and
 * partner points. The bool methods return exactly the matching call's result. The int, list and
 * table methods pass values through unchanged. Each add, update and delete method hands a
 * SystemLog on to that layer, and one overload builds an empty log itself. No state is kept here
 * besides the static object, which every instance shares.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{
    /// <summary>
    /// 积分交易逻辑层
    /// </summary>
    public class Spread
    {
        //访问IDAL层接口
        private readonly static ISpread ac = DataAccess.CreateSpread();

        #region 积分金额转化比例
        /// <summary>
        /// The lookup by id returns a list, while the overload below with two ints returns one page
        /// as DataTableData; the argument count alone picks which one runs.
        /// </summary>
        public IList<ActivityIntegralRate> ActivityIntegralRateInfoSelect(int id)
        {
            return ac.ActivityIntegralRateInfoSelect(id);
        }

        public DataTableData ActivityIntegralRateInfoSelect(int pagesize, int pageindex)
        {
            return ac.ActivityIntegralRateInfoSelect(pagesize, pageindex);
        }

        /// <summary>
        /// The if/else adds nothing: it returns true exactly when the data-access call does, and
        /// the other bool wrappers in this class behave the same way.
        /// </summary>
        public bool ActivityIntegralRateInfoAdd(ActivityIntegralRate OIRI, SystemLog sl)
        {
            if (ac.ActivityIntegralRateInfoAdd(OIRI, sl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the same inputs as ActivityIntegralRateInfoAdd but returns the data layer's int
        /// result instead of a bool, and that layer defines what the int means.
        /// </summary>
        public int ActivityIntegralRateInfoAdd1(ActivityIntegralRate OIRI, SystemLog sl)
        {
            return ac.ActivityIntegralRateInfoAdd1(OIRI, sl);
        }

        public bool ActivityIntegralRateInfoUpdate(ActivityIntegralRate OIRI, SystemLog sl)
        {
            if (ac.ActivityIntegralRateInfoUpdate(OIRI, sl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The int-returning twin of the update above; the caller reads the int as the data layer
        /// defines it.
        /// </summary>
        public int ActivityIntegralRateInfoUpdate1(ActivityIntegralRate OIRI, SystemLog sl)
        {
            return ac.ActivityIntegralRateInfoUpdate1(OIRI, sl);
        }

        /// <summary>
        /// Takes the whole entity rather than an id, unlike the rule deletes further down, which
        /// take an int id.
        /// </summary>
        public bool ActivityIntegralRateInfoDelete(ActivityIntegralRate OIRI, SystemLog sl)
        {
                if (ac.ActivityIntegralRateInfoDelete(OIRI, sl))
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

        //时间查重
        public DataRow ActivityIntegralRateInfoSameGet(string start, string end)
        {
            // start and end go down as strings with no parsing or ordering check here, so any
            // format validation must happen before this call or in the data layer.
            return ac.ActivityIntegralRateInfoSameGet(start, end);
        }

        #endregion

        #region 用户自主预约单位

        /// <summary>
        /// Needs both the record id and classID, unlike the other rate lookups, which take only an
        /// id.
        /// </summary>
        public IList<ReserveIntegralRate> ReserveIntegralRateInfoSelect(int id, int classID)
        {
            return ac.ReserveIntegralRateInfoSelect(id, classID);
        }

        public bool ReserveIntegralRateInfoAdd(ReserveIntegralRate OIRI, SystemLog sl)
        {
            if (ac.ReserveIntegralRateInfoAdd(OIRI, sl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool ReserveIntegralRateInfoUpdate(ReserveIntegralRate OIRI, SystemLog sl)
        {
            if (ac.ReserveIntegralRateInfoUpdate(OIRI, sl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ReserveIntegralRateInfoDelete(ReserveIntegralRate OIRI, SystemLog sl)
        {
            if (ac.ReserveIntegralRateInfoDelete(OIRI, sl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion
        #region 金额转换积分比例
        public IList<IntegralMoney> IntegralMoneyRateInfoSelect(int id)
        {
            return ac.IntegralMoneyRateInfoSelect(id);
        }

        /// <summary>
        /// This overload takes the entity itself, so its query values travel as entity fields
        /// rather than as separate arguments.
        /// </summary>
        public DataTableData IntegralMoneyRateInfoSelect(IntegralMoney info)
        {
            return ac.IntegralMoneyRateInfoSelect(info);
        }

        public bool IntegralMoneyRateInfoAdd(IntegralMoney OIRI, SystemLog sl)
        {
                if (ac.IntegralMoneyRateInfoAdd(OIRI, sl))
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

        /// <summary>
        /// Named without "Rate", unlike its Add and Delete siblings, so callers must use this exact
        /// name.
        /// </summary>
        public bool IntegralMoneyInfoUpdate(IntegralMoney OIRI, SystemLog sl)
        {
                if (ac.IntegralMoneyInfoUpdate(OIRI, sl))
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

        public bool IntegralMoneyRateInfoDelete(IntegralMoney OIRI, SystemLog sl)
        {
            if (ac.IntegralMoneyRateInfoDelete(OIRI, sl))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        #region 奖励订单处理数

        public IList<IntegralMoneyOrder> IntegralMoneyOrderRateInfoSelect(int id)
        {
            return ac.IntegralMoneyOrderRateInfoSelect(id);
        }

        public bool IntegralMoneyOrderRateInfoAdd(IntegralMoneyOrder OIRI, SystemLog sl)
        {
                    if (ac.IntegralMoneyOrderRateInfoAdd(OIRI, sl))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
        }


        /// <summary>
        /// For callers with no log to pass: it builds a SystemLog with default field values and
        /// forwards it, so the data layer still receives a log object.
        /// </summary>
        public bool IntegralMoneyOrderRateInfoAdd(IntegralMoneyOrder OIRI)
        {

            SystemLog sl = new SystemLog();

                    if (ac.IntegralMoneyOrderRateInfoAdd(OIRI, sl))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
        }

        public bool IntegralMoneyOrderRateInfoUpdate(IntegralMoneyOrder OIRI, SystemLog sl)
        {
                if (ac.IntegralMoneyOrderRateInfoUpdate(OIRI,sl))
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

        #endregion

        #region 统计管理

        /// <summary>
        /// Takes no filter, and the whole report comes from one data-layer call.
        /// </summary>
        public DataTable IntegralReport()
        {
            DataTable dt = ac.IntegralReport();
            return dt;
        }

        /// <summary>
        /// The paging arguments come last as pageSize then currPageIndex; state and email go
        /// through unchanged.
        /// </summary>
        public DataTableData IntegralMoneyReport(int id, string startDate, string endDate, int state, string email, int pageSize, int currPageIndex)
        {
            return ac.IntegralMoneyReport(id, startDate, endDate, state, email, pageSize, currPageIndex);
        }


        public int NoCheckMoneyCount()
        {

            return ac.NoCheckMoneyCount();

        }

        #endregion

        #region 积分规则分类管理
        /// <summary>
        /// The caller chooses the table name, so one set of methods serves more than one rule-class
        /// table.
        /// </summary>
        public DataTableData IntegralRuleClassSelect(string tableName, int pageSize, int currPageIndex)
        {
            return ac.IntegralRuleClassSelect(tableName, pageSize, currPageIndex);
        }

        public int IntegralRuleClassAdd(string tableName, IntegralRuleClass IRC, SystemLog sl)
        {
            return ac.IntegralRuleClassAdd(tableName, IRC, sl);
        }

        public int IntegralRuleClassUpdate(string tableName, IntegralRuleClass IRC, SystemLog sl)
        {
            return ac.IntegralRuleClassUpdate(tableName, IRC, sl);
        }

        /// <summary>
        /// Takes a parent and a child table name along with the id, and all of them reach the data
        /// layer unchanged.
        /// </summary>
        public int IntegralRuleClassDelete(string tableName, string childTableName, int ID, SystemLog sl)
        {
            return ac.IntegralRuleClassDelete(tableName, childTableName, ID, sl);
        }
        #endregion

        #region 推广管理

        /// <summary>
        /// Both searches take a UserInfo whose fields carry the criteria; the detail variant uses
        /// the same object shape.
        /// </summary>
        public DataTableData SpreadSearch(UserInfo info)
        {
            return ac.SpreadSearch(info);
        }

        public DataTableData SpreadSearchDetail(UserInfo info)
        {
            return ac.SpreadSearchDetail(info);
        }

        /// <summary>
        /// The argument order is extendUserID first, then userID, and swapping them silently passes
        /// the wrong values on.
        /// </summary>
        public int SpreadCheck(int extendUserID, int userID)
        {
            return ac.SpreadCheck(extendUserID, userID);
        }
        #endregion

        #region 注册积分规则管理
        /// <summary>
        /// The rule sections from here down share one pattern. Select takes an id with page size
        /// then page index. Add and update take the entity plus a log. Delete takes an int id plus
        /// a log. All return the data layer's value.
        /// </summary>
        public DataTableData RegIntegralRuleSelect(int id, int pageSize, int pageIndex)
        {
            return ac.RegIntegralRuleSelect(id, pageSize, pageIndex);
        }

        public int RegIntegralRuleAdd(RegIntegralRule reg, SystemLog sl)
        {
            return ac.RegIntegralRuleAdd(reg, sl);
        }

        public int RegIntegralRuleUpdate(RegIntegralRule reg, SystemLog sl)
        {
            return ac.RegIntegralRuleUpdate(reg, sl);
        }

        public int RegIntegralRuleDelete(int id, SystemLog sl)
        {
            return ac.RegIntegralRuleDelete(id, sl);
        }
        #endregion

        #region 虚假订单规则管理
        public DataTableData FalseOrderRuleSelect(int id, int pageSize, int pageIndex)
        {
            return ac.FalseOrderRuleSelect(id, pageSize, pageIndex);
        }

        public int FalseOrderRuleAdd(FalseOrderRule order, SystemLog sl)
        {
            return ac.FalseOrderRuleAdd(order, sl);
        }

        public int FalseOrderRuleUpdate(FalseOrderRule order, SystemLog sl)
        {
            return ac.FalseOrderRuleUpdate(order, sl);
        }

        public int FalseOrderRuleDelete(int id, SystemLog sl)
        {
            return ac.FalseOrderRuleDelete(id, sl);
        }
        #endregion

        #region 订单基数规则管理
        public DataTableData OrderBaseIntegralRuleSelect(int id, int pageSize, int pageIndex)
        {
            return ac.OrderBaseIntegralRuleSelect(id, pageSize, pageIndex);
        }

        public int OrderBaseIntegralRuleAdd(OrderBaseIntegralRule order, SystemLog sl)
        {
            return ac.OrderBaseIntegralRuleAdd(order, sl);
        }

        public int OrderBaseIntegralRuleUpdate(OrderBaseIntegralRule order, SystemLog sl)
        {
            return ac.OrderBaseIntegralRuleUpdate(order, sl);
        }

        public int OrderBaseIntegralRuleDelete(int id, SystemLog sl)
        {
            return ac.OrderBaseIntegralRuleDelete(id, sl);
        }
        #endregion

        #region 推广深度规则管理
        public DataTableData SpreadDepthRuleSelect(int id, int pageSize, int pageIndex)
        {
            return ac.SpreadDepthRuleSelect(id, pageSize, pageIndex);
        }

        public int SpreadDepthRuleAdd(SpreadDepthRule spread, SystemLog sl)
        {
            return ac.SpreadDepthRuleAdd(spread, sl);
        }

        public int SpreadDepthRuleUpdate(SpreadDepthRule spread, SystemLog sl)
        {
            return ac.SpreadDepthRuleUpdate(spread, sl);
        }

        public int SpreadDepthRuleDelete(int id, SystemLog sl)
        {
            return ac.SpreadDepthRuleDelete(id, sl);
        }
        #endregion

        #region 推广深度积分规则管理
        /// <summary>
        /// Puts classID between id and the paging pair, unlike the other rule selects.
        /// </summary>
        public DataTableData SpreadDepthIntegralRuleSelect(int id, int classID, int pageSize, int pageIndex)
        {
            return ac.SpreadDepthIntegralRuleSelect(id,classID, pageSize, pageIndex);
        }

        public int SpreadDepthIntegralRuleAdd(SpreadDepthIntegralRule order, SystemLog sl)
        {
            return ac.SpreadDepthIntegralRuleAdd(order, sl);
        }

        public int SpreadDepthIntegralRuleUpdate(SpreadDepthIntegralRule order, SystemLog sl)
        {
            return ac.SpreadDepthIntegralRuleUpdate(order, sl);
        }

        public int SpreadDepthIntegralRuleDelete(int id, SystemLog sl)
        {
            return ac.SpreadDepthIntegralRuleDelete(id, sl);
        }
        #endregion

        #region 推荐天数积分规则管理
        public DataTableData CommendDayRuleSelect(int id, int pageSize, int pageIndex)
        {
            return ac.CommendDayRuleSelect(id, pageSize, pageIndex);
        }

        public int CommendDayRuleAdd(CommendDayRule order, SystemLog sl)
        {
            return ac.CommendDayRuleAdd(order, sl);
        }

        public int CommendDayRuleUpdate(CommendDayRule order, SystemLog sl)
        {
            return ac.CommendDayRuleUpdate(order, sl);
        }

        public int CommendDayRuleDelete(int id, SystemLog sl)
        {
            return ac.CommendDayRuleDelete(id, sl);
        }
        #endregion

        #region 推广报表
        /// <summary>
        /// The times go as strings and state as an int, with no conversion here.
        /// </summary>
        public DataTable SpreadReport(string startTime, string endTime, string eMail, int state)
        {
            return ac.SpreadReport(startTime, endTime, eMail, state);
        }
        #endregion

        #region 积分操作方法
        /// <summary>
        /// 积分操作
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="source">积分来源</param>
        /// <param name="integral">来源积分</param>
        /// <param name="integralClassID">积分产生类型</param>
        /// <param name="note">备注</param>
        /// <param name="sl">日志</param>
        /// <returns></returns>
        public bool IntegralOperat(int userID, int source, float integral, int integralClassID, string note, SystemLog sl)
        {
            // integral is a float, so fractional points reach the data layer as given; the result
            // is that layer's bool.
            return ac.IntegralOperat(userID, source, integral, integralClassID, note, sl);
        }
        #endregion

        #region 友商积分

        /// <summary>
        /// The page index comes before the page size here, the reverse of the other paged calls in
        /// this class, and the result is a DataSet rather than DataTableData.
        /// </summary>
        public System.Data.DataSet GetOperate(string usermail, int pageindex, int pagesize)
        {
            return ac.GetOperate(usermail, pageindex, pagesize);
        }

        #endregion


    }
}
