/*
 * Reads and writes set-meal data (classes, dishes, dish configurations, content and element
 * records, and their class lists) by calling stored procedures through the one SqlDataport held in
 * the dp field. Each operation stages named parameters on dp and then runs a procedure. Reads turn
 * the returned DataTable or DataSet rows into model objects, by column position in some methods
 * and by column name in others. Many short overloads only fill in fixed filter values, mostly
 * zero, and forward to a fuller overload. Update methods forward to their Add counterparts. Most
 * database methods catch any exception, record it through errorCatchLog, and throw a new Exception
 * with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sydania.Model;
using sydania.Utility;
using sydania.IDAL;

namespace sydania.DataProviders
{
    /// <summary>
    /// Interface形的SuiteMenu的数据读写提供类
    /// </summary>
    public class SuiteMenu : ISuiteMenu
    {
        /// <summary>
        /// Every database call in this class stages its parameters on this one instance and then
        /// executes on it. On one SuiteMenu object, the addParamenters calls and the exec call that
        /// follows them belong together. The shown code adds no locking around that sequence.
        /// </summary>
        private SqlDataport dp = new SqlDataport();
        /// <summary>
        /// 根据餐厅ID获取套餐信息
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>套餐实体</returns>
        public SuiteMenuInfo SuiteMenuGetByRestID(int restID)
        {
            // The caller always gets a non-null object. A restID of zero or less skips every
            // lookup and returns this freshly constructed instance with only its default values.
            SuiteMenuInfo buffsmi = new SuiteMenuInfo();
            if (restID > 0)
            {
                // The four lookups below each run a separate procedure with the same restID. If
                // any one of them fails, its own catch records the error and throws, so this
                // method returns nothing partial.
                buffsmi.RestID = restID;
                buffsmi.SuiteMenuClass = this.SuiteMenuClassGet(restID);   //先获取套餐类别
                buffsmi.SuiteMenuTable = this.SuiteMenuTableGetByRestID(restID);//再获取各类别下的菜式
                buffsmi.SuiteMenuConfig = this.SuiteMenuConfigGetByRestID(restID);//再获取各类别下的菜式的配置信息
                buffsmi.SuiteMenuConfigData =this.SuiteMenuConfigDataGet(restID);//最后获取各配置下的素材类信息
            }
            return buffsmi;
        }

        /// <summary>
        /// 依据参数，获取套餐类型
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="classID">套餐类型ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <param name="deliverTime">配送时间</param>
        /// <returns>套餐类型列表（IList<SuiteMenuClassInfo>）</returns>
        public IList<SuiteMenuClassInfo> SuiteMenuClassGet(int restID, int classID, int menuID,int deliverTime)
        {
            try { 
                // Starts empty, so a query with no rows or a null table gives an empty list, not
                // null.
                IList<SuiteMenuClassInfo> result = new List<SuiteMenuClassInfo>();
                string procName = "sp_SuiteMenuClassGet";
                dp.addParamenters("@restID", restID);
                dp.addParamenters("@ID", classID);
                dp.addParamenters("@menuID", menuID);
                dp.addParamenters("@deliverTime", deliverTime);
                // The four staged values are sent to the procedure as filters. The overloads below
                // pass zero for any filter they do not want to narrow by.
                DataTable resultData = dp.execSPGetDataTable(procName);
                // A null table is handled as "no rows" and returns the empty list.
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Columns are read by position 0 to 6 and passed in that order to the
                        // constructor, so the procedure's column order is part of the contract.
                        // Reordering its SELECT would shift values into the wrong fields or make
                        // int.Parse throw. Columns 0, 1, 3 and 5 are parsed as int, 2 and 4 stay
                        // as text, and 6 goes through Convert.ToInt32.
                        SuiteMenuClassInfo buffsmci = new SuiteMenuClassInfo(int.Parse(resultData.Rows[i][0].ToString()),
                            int.Parse(resultData.Rows[i][1].ToString()),
                            resultData.Rows[i][2].ToString(),
                            int.Parse(resultData.Rows[i][3].ToString()),
                            resultData.Rows[i][4].ToString(),
                            int.Parse(resultData.Rows[i][5].ToString()),
                            Convert.ToInt32(resultData.Rows[i][6])
                            );
                        result.Add(buffsmci);
                    }
                }
                return result;
            }
            catch(Exception e)
            {
                // Any failure above, whether from the procedure call or from parsing a row, is
                // recorded with its message and stack trace under the category text. It is then
                // replaced by a new Exception that carries only a fixed message. The original
                // exception is not attached, so its detail is found only in the recorded entry.
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        
        /// <summary>
        /// 根据套餐类别实体info参数，获取当前餐厅的所有套餐类型
        /// </summary>
        /// <param name="info">info</param>
        /// <returns>套餐类别列表（IList<SuiteMenuClassInfo>）</returns>
        public IList<SuiteMenuClassInfo> SuiteMenuClassGet(SuiteMenuClassInfo info)
        {

            try
            {
                IList<SuiteMenuClassInfo> result = new List<SuiteMenuClassInfo>();
                string procName = "sp_SuiteMenuClassGet";
                // Unlike the int overload, this one sends every value as a string produced by
                // ToString. It maps Days onto @deliverTime and ID onto @ID.
                dp.addParamenters("@restID", info.RestID.ToString());
                dp.addParamenters("@ID", info.ID.ToString());
                dp.addParamenters("@menuID", info.MenuID.ToString());
                dp.addParamenters("@deliverTime", info.Days.ToString());
                // Only this overload sends @isReserve. The four-int overload leaves it out, so
                // reservation filtering is available only when a SuiteMenuClassInfo is passed.
                dp.addParamenters("@isReserve", info.IsReserve.ToString());
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        SuiteMenuClassInfo buffsmci = new SuiteMenuClassInfo(int.Parse(resultData.Rows[i][0].ToString()),
                            int.Parse(resultData.Rows[i][1].ToString()),
                            resultData.Rows[i][2].ToString(),
                            int.Parse(resultData.Rows[i][3].ToString()),
                            resultData.Rows[i][4].ToString(),
                            int.Parse(resultData.Rows[i][5].ToString()),
                            Convert.ToInt32(resultData.Rows[i][6])
                            );
                        result.Add(buffsmci);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message +e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 依据参数，获取套餐类型列表
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <returns>套餐类型列表（IList<SuiteMenuClassInfo>）</returns>
        public IList<SuiteMenuClassInfo> SuiteMenuClassGet(int restID)
        {
            // Narrows by restaurant only. For example, restID 12 sends @restID 12 and zero for
            // @ID, @menuID and @deliverTime, and returns every class row the procedure gives back
            // for that restaurant.
            return SuiteMenuClassGet(restID, 0, 0, 0);
        }

        /// <summary>
        /// 获取套餐类信息
        /// </summary>
        /// <param name="ClassID">套餐类ID</param>
        /// <returns>套餐类型</returns>
        public SuiteMenuClassInfo  SuiteMenuClassInfoGet(int ClassID)
        {
            try
            {
                SuiteMenuClassInfo smci = new SuiteMenuClassInfo();
                IList<SuiteMenuClassInfo> buffsmci = new List<SuiteMenuClassInfo>();
                // Looks up by class ID alone, passing zero as restID, menuID and deliverTime. The
                // list created on the line before is replaced immediately by the query result.
                buffsmci = SuiteMenuClassGet(0, ClassID, 0, 0);
                // Only the first row is used. If the query returns no rows, the caller gets the
                // default instance built above rather than null, so a miss cannot be detected by a
                // null check.
                if (buffsmci.Count >= 1)
                    smci = buffsmci[0];
                return smci;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 套餐类增加
        /// </summary>
        /// <param name="smci">套餐类型</param>
        /// <returns>结果</returns>
        public int SuiteMenuClassAdd(SuiteMenuClassInfo smci)
        {
            try
            {
                string procName = "sp_SuiteMenuClassAdd";
                // The entity's ID travels as @id, so the procedure receives the same parameter set
                // whether it is called from this method or from SuiteMenuClassUpdate.
                dp.addParamenters("@id", smci.ID);
                dp.addParamenters("@restid", smci.RestID);
                dp.addParamenters("@className", smci.Name);
                dp.addParamenters("@remark", smci.Note);
                dp.addParamenters("@deliverDay", smci.Days);
                dp.addParamenters("@orderNumber", smci.OrderNumber);
                // IsReserve is converted to a string before staging, while the other fields are
                // passed as they are.
                dp.addParamenters("@isReserve", smci.IsReserve.ToString());
                // The int returned comes straight from execSPScalar. What a given value means is
                // decided by the procedure.
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 套餐类修改
        /// </summary>
        /// <param name="smci">套餐类型</param>
        /// <returns>结果</returns>
        public int SuiteMenuClassUpdate(SuiteMenuClassInfo smci)
        {
            // Update shares the add path entirely, so any change to the parameters staged in
            // SuiteMenuClassAdd also changes what updates send.
            return SuiteMenuClassAdd(smci);
        }

        /// <summary>
        /// 套餐类删除
        /// </summary>
        /// <param name="smci">套餐类型</param>
        /// <returns>结果</returns>
        public int SuiteMenuClassDelete(SuiteMenuClassInfo smci)
        {
            try
            {
                string procName = "sp_SuiteMenuClassDelete";
                dp.addParamenters("@id", smci.ID);
                // Only the ID is sent. The other fields of smci are ignored by the delete.
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 套餐菜式管理操作
        /// </summary>
        /// <param name="id">菜式ID</param>
        /// <param name="operation">操作符</param>
        /// <returns>执行结果</returns>
        public int SuiteMenuTableManage(int id, string operation)
        {
            try
            {
                // The procedure name is written in square brackets here, as with several other
                // calls in this class that name the procedure inline.
                string procName = "[sp_suiteMenuTableManage]";
                dp.addParamenters("@id", id);
                // The operation text is passed to the procedure unchanged. This method does not
                // check or restrict which operation strings are used.
                dp.addParamenters("@operation", operation);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 套菜式获取
        /// </summary>
        /// <param name="smtInfo">套餐菜式info</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="page">页码</param>
        /// <returns>菜式datatableData</returns>
        public DataTableData SuiteMenuTableGet(SuiteMenuTableInfo smtInfo, int pageSize, int page)
        {
            try
            {
                // This paged overload sends all four filters from smtInfo, plus the page settings
                // and IsSystemImg.
                string procName = "sp_SuiteMenuTableGet";
                dp.addParamenters("@restID", smtInfo.RestID);
                dp.addParamenters("@classID", smtInfo.ClassID);
                dp.addParamenters("@menuID", smtInfo.ID);
                dp.addParamenters("@DeliverDay", smtInfo.DeliverDay);
                dp.addParamenters("@pageSize", pageSize);
                dp.addParamenters("@page", page);
                // Only this overload sends @isSystemImg. The int-based paged overload below does
                // not.
                dp.addParamenters("@isSystemImg", smtInfo.IsSystemImg);
                DataSet ds = dp.execSPGetDataSet(procName);
                DataTableData dtd = new DataTableData();
                // The procedure is expected to return two result sets: the page's rows in table 0,
                // and the total match count in the first cell of table 1. For example, pageSize
                // 10, page 2 and 37 matches give up to ten rows in Data and 37 in RecordCount. A
                // missing or empty second table throws here and goes to the catch.
                dtd.Data = ds.Tables[0];
                dtd.RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                return dtd;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 套餐菜式获取
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="classID">套餐类型ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="page">页码</param>
        /// <returns>菜式datatableData</returns>
        public DataTableData SuiteMenuTableGet(int restID, int classID, int menuID, int pageSize, int page)
        {
            try
            {
                // Same procedure as the overload above, but it sends neither @DeliverDay nor
                // @isSystemImg. Those two parameters reach the procedure only through the
                // entity-based overload.
                string procName = "sp_SuiteMenuTableGet";
                dp.addParamenters("@restID", restID);
                dp.addParamenters("@classID", classID);
                dp.addParamenters("@menuID", menuID);
                dp.addParamenters("@pageSize", pageSize);
                dp.addParamenters("@page", page);
                DataSet ds = dp.execSPGetDataSet(procName);
                DataTableData dtd = new DataTableData();
                dtd.Data = ds.Tables[0];
                // Reads the total from the second result set in the same way as the overload
                // above, so the same two-table shape is required.
                dtd.RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                return dtd;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 菜式获取
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="classID">套餐类型ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <returns></returns>
        public IList<SuiteMenuTableInfo> SuiteMenuTableGet(int restID, int classID, int menuID)
        {
            // Wraps the three IDs in a SuiteMenuTableInfo with DeliverDay fixed at zero, then uses
            // the unpaged entity overload to get typed objects instead of a DataTableData.
            SuiteMenuTableInfo smtInfo = new SuiteMenuTableInfo();
            smtInfo.RestID = restID;
            smtInfo.ClassID = classID;
            smtInfo.ID = menuID;
            smtInfo.DeliverDay = 0;
            return this.SuiteMenuTableGet(smtInfo);
        }
        /// <summary>
        /// 菜式获取
        /// </summary>
        /// <param name="smtInfo">菜式info</param>
        /// <returns></returns>
        public IList<SuiteMenuTableInfo> SuiteMenuTableGet(SuiteMenuTableInfo smtInfo)
        {

            try
            {
                
                IList<SuiteMenuTableInfo> result = new List<SuiteMenuTableInfo>();
                string procName = "sp_SuiteMenuTableGet";
                // No @pageSize or @page is staged here, so the procedure runs with whatever it
                // does when those are absent. The result is read as a single DataTable.
                dp.addParamenters("@restID", smtInfo.RestID);
                dp.addParamenters("@classID", smtInfo.ClassID);
                dp.addParamenters("@menuID", smtInfo.ID);
                dp.addParamenters("@DeliverDay", smtInfo.DeliverDay);
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Unlike the class mapping, columns are read by name here, so their order
                        // in the result does not matter but each named column must be present. Id,
                        // restID, menuclassID, photoID, orderNumber, deliverday and isDelete are
                        // parsed as int, starttime and endtime as float, and row goes through
                        // Convert.ToInt32. A missing column or unparsable value throws into the
                        // catch.
                        SuiteMenuTableInfo buffsmtInfo = new SuiteMenuTableInfo(
                            int.Parse(resultData.Rows[i]["id"].ToString()),
                            int.Parse(resultData.Rows[i]["restID"].ToString()),
                            int.Parse(resultData.Rows[i]["menuclassID"].ToString()),
                            resultData.Rows[i]["name"].ToString(),
                            resultData.Rows[i]["url"].ToString(),
                            resultData.Rows[i]["mainNote"].ToString(),
                            int.Parse(resultData.Rows[i]["photoID"].ToString()),
                            int.Parse(resultData.Rows[i]["orderNumber"].ToString()),
                            resultData.Rows[i]["note"].ToString(),
                            resultData.Rows[i]["calorie"].ToString(),
                            resultData.Rows[i]["pabulum"].ToString(),
                            resultData.Rows[i]["taste"].ToString(),
                            int.Parse(resultData.Rows[i]["deliverday"].ToString()),
                            float.Parse(resultData.Rows[i]["starttime"].ToString()),
                            float.Parse(resultData.Rows[i]["endtime"].ToString()),
                            int.Parse(resultData.Rows[i]["isDelete"].ToString()),
                            Convert.ToInt32(resultData.Rows[i]["row"])
                            );
                        result.Add(buffsmtInfo);
                    }
                    // The table is disposed only after every row has been copied into model
                    // objects, and only when it was non-null.
                    resultData.Dispose();
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }

        }
        /// <summary>
        /// 获取菜式info
        /// </summary>
        /// <param name="menuID">菜式ID</param>
        /// <returns>菜式实体</returns>
        public SuiteMenuTableInfo SuiteMenuTableGet(int menuID)
        {
            try
            {
                // Takes the first element of the list. If no dish matches menuID, indexing an
                // empty list throws, and the catch records it and rethrows with the fixed message
                // instead of returning a default object.
                return this.SuiteMenuTableGet(0, 0, menuID)[0];
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 通过菜馆Id获取菜式列表
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <returns>菜式列</returns>
        public IList<SuiteMenuTableInfo> SuiteMenuTableGetByRestID(int restID)
        {
            // Passes -1 rather than 0 as the class ID, unlike the other wrappers here. How -1
            // differs from 0 is decided by the procedure.
            return this.SuiteMenuTableGet(restID, -1, 0);
        }
        /// <summary>
        /// 通过菜式类型表ID获取菜式列表
        /// </summary>
        /// <param name="classID">菜式类型ID</param>
        /// <returns>菜式列</returns>
        public IList<SuiteMenuTableInfo> SuiteMenuTableGetByClassID(int classID)
        {
            // Only the class filter is set. Restaurant and dish ID are sent as zero.
            return this.SuiteMenuTableGet(0, classID, 0);
        }
        /// <summary>
        /// 菜式添加
        /// </summary>
        /// <param name="smti">菜式实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuTableAdd(SuiteMenuTableInfo smti)
        {
            try
            {
                // All fifteen dish fields are staged, including the ID, so SuiteMenuTableUpdate
                // reuses this method unchanged.
                string procName = "sp_SuiteMenuTableAdd";
                dp.addParamenters("@id", smti.ID);
                dp.addParamenters("@restid", smti.RestID);
                dp.addParamenters("@classID", smti.ClassID);
                dp.addParamenters("@Name", smti.Name);
                dp.addParamenters("@note", smti.Note);
                dp.addParamenters("@deliverDay", smti.DeliverDay);
                dp.addParamenters("@MainNote", smti.MainNote);
                dp.addParamenters("@Pabulum", smti.Pabulum);
                dp.addParamenters("@Calorie", smti.Calorie);
                dp.addParamenters("@Taste", smti.Taste);
                dp.addParamenters("@photoID", smti.PhotoID);
                dp.addParamenters("@url", smti.Url);
                dp.addParamenters("@startTime", smti.StartTime);
                dp.addParamenters("@endTime", smti.EndTime);
                dp.addParamenters("@orderNumber", smti.OrderNumber);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 菜式修改
        /// </summary>
        /// <param name="smti">菜式实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuTableUpdate(SuiteMenuTableInfo smti)
        {
            // Updates go through the add procedure with the entity's current ID, as for the other
            // Update methods in this class.
            return SuiteMenuTableAdd(smti);
        }

        /// <summary>
        /// 菜式删除
        /// </summary>
        /// <param name="smti">菜式实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuTableDelete(SuiteMenuTableInfo smti)
        {
            try
            {
                string procName = "sp_SuiteMenuTableDelete";
                // Only smti.ID is sent to the delete procedure.
                dp.addParamenters("@id", smti.ID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 用于验证菜式名称是否已经存在
        /// </summary>
        /// <param name="smti"></param>
        /// <returns>大于0则已经存在</returns>
        public int isTableNameExist(SuiteMenuTableInfo smti)
        {
            // A null entity returns 0 without touching the database. This method has no try block,
            // so a failing query propagates its original exception rather than the logged,
            // fixed-message one.
            if (smti != null)
            {
                dp.addParamenters("@restID", smti.RestID);
                dp.addParamenters("@menuID", smti.ID);
                dp.addParamenters("@name", smti.Name);
                // Restaurant, dish ID and name are all sent. Per the summary, a result above zero
                // means the name is already taken.
                return dp.execSPScalar("sp_SuiteMenuIsTableNameExist");
            }
                return 0;
        }

        /// <summary>
        /// 获取套餐菜式配置
        /// </summary>
        /// <param name="configID">配置ID</param>
        /// <returns></returns>
        public SuiteMenuConfigInfo SuiteMenuConfigGet(int configID)
        {
            try
            {
                SuiteMenuConfigInfo smci = new SuiteMenuConfigInfo();
                IList<SuiteMenuConfigInfo> buffsmci = new List<SuiteMenuConfigInfo>();
                // Looks up by configuration ID only, with zero for restaurant, class and dish. The
                // first row wins, and with none the default instance created above is returned.
                buffsmci = SuiteMenuConfigGet(0, 0, 0, configID);
                if (buffsmci.Count >= 1)
                    smci = buffsmci[0];
                return smci;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取套餐菜式配置
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="classID">套餐类型ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <param name="configID">配置ID</param>
        /// <returns>套餐菜式配置列表</returns>
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGet(int restID, int classID, int menuID, int configID)
        {
            // Forwards with orderByPrice set to 0, so every four-argument lookup uses the
            // procedure's behaviour for a zero price ordering.
            return this.SuiteMenuConfigGet(restID, classID, menuID, configID, 0);
        }

        /// <summary>
        /// 获取套餐菜式配置
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="classID">套餐类型ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <param name="configID">配置ID</param>
        /// <param name="orderByPrice">价格排序</param>
        /// <returns>套餐菜式配置列表</returns>
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGet(int restID, int classID, int menuID, int configID, float orderByPrice)
        {
            try
            {
                IList<SuiteMenuConfigInfo> result = new List<SuiteMenuConfigInfo>(); 
                string procName = "sp_SuiteMenuConfigGet";
                // Config ID goes to @ID, and orderByPrice is sent as a float.
                dp.addParamenters("@ID", configID);
                dp.addParamenters("@restID", restID);
                dp.addParamenters("@classID", classID);
                dp.addParamenters("@menuID", menuID);
                dp.addParamenters("@orderByPrice", orderByPrice);
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Columns are read by name. Id, restID, classID, MenuID, integral,
                        // orderNumber, isDelete, RuleMark, IntegralCount and Row are parsed as
                        // int, and price and discount as float. Row is parsed from its string form
                        // here, whereas the dish mapping converts its row column directly.
                        SuiteMenuConfigInfo buffsmci = new SuiteMenuConfigInfo(int.Parse(resultData.Rows[i]["id"].ToString()),
                            int.Parse(resultData.Rows[i]["restID"].ToString()),
                            int.Parse(resultData.Rows[i]["classID"].ToString()),
                            int.Parse(resultData.Rows[i]["MenuID"].ToString()),
                            resultData.Rows[i]["name"].ToString(),
                            float.Parse(resultData.Rows[i]["price"].ToString()),
                            float.Parse(resultData.Rows[i]["discount"].ToString()),
                            int.Parse(resultData.Rows[i]["integral"].ToString()),
                            int.Parse(resultData.Rows[i]["orderNumber"].ToString()),
                            int.Parse(resultData.Rows[i]["isDelete"].ToString()),
                            int.Parse(resultData.Rows[i]["RuleMark"].ToString()),
                            int.Parse(resultData.Rows[i]["IntegralCount"].ToString()),
                            int.Parse(resultData.Rows[i]["Row"].ToString())
                            );
                        result.Add(buffsmci);
                    }
                    // The table is disposed once all rows are copied and the list no longer
                    // depends on it.
                    resultData.Dispose();
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }

        }
        /// <summary>
        /// Unpacks the entity into the five-argument overload, so the caller's OrderByPrice, unlike
        /// in the four-argument path, reaches the procedure.
        /// </summary>
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGet(SuiteMenuConfigInfo info)
        {
            return this.SuiteMenuConfigGet(info.RestID, info.ClassID, info.MenuID, info.ID, info.OrderByPrice);
        }
        /// <summary>
        /// 通过菜餐厅ID获取套餐菜式配置
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <returns>套餐菜式配置列表</returns>
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGetByRestID(int restID)
        {
            // Restaurant filter only. The class, dish and config IDs are sent as zero.
            return this.SuiteMenuConfigGet(restID, 0, 0, 0);
        }
        /// <summary>
        /// 通过套餐类型编号获取套餐菜式配置
        /// </summary>
        /// <param name="classID">套餐类型ID</param>
        /// <returns>套餐菜式配置列表</returns>
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGetByClassID(int classID)
        {
            // Class filter only. The restaurant, dish and config IDs are sent as zero.
            return this.SuiteMenuConfigGet(0, classID, 0, 0);
        }
        /// <summary>
        /// 通过菜式ID获取套餐菜式配置
        /// </summary>
        /// <param name="menuID">菜式ID</param>
        /// <returns>套餐菜式配置列表</returns>
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGetByMenuID(int menuID)
        {
            // Dish filter only. The restaurant, class and config IDs are sent as zero.
            return this.SuiteMenuConfigGet(0, 0, menuID, 0);
        }
        /// <summary>
        /// 增加套餐菜式配置
        /// </summary>
        /// <param name="smci">套餐菜式配置实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuConfigAdd(SuiteMenuConfigInfo smci)
        {
            try
            {
                string procName = "sp_SuiteMenuConfigAdd";
                // Eleven parameters are staged, the ID included, and SuiteMenuConfigUpdate sends
                // this same set.
                dp.addParamenters("@id", smci.ID);
                dp.addParamenters("@restid", smci.RestID);
                dp.addParamenters("@classID", smci.ClassID);
                dp.addParamenters("@menuID", smci.MenuID);
                dp.addParamenters("@Name", smci.Name);
                dp.addParamenters("@price", smci.Price);
                dp.addParamenters("@discount", smci.Discount);
                dp.addParamenters("@integral", smci.Integral);
                dp.addParamenters("@orderNumber", smci.OrderNumber);
                dp.addParamenters("@IntegralCount", smci.IntegralCount);
                dp.addParamenters("@RuleMark", smci.RuleMark);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 修改套餐菜式配置
        /// </summary>
        /// <param name="smci">套餐菜式配置实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuConfigUpdate(SuiteMenuConfigInfo smci)
        {
            // Updating a configuration goes through the add procedure with the same parameters.
            return SuiteMenuConfigAdd(smci);
        }
        /// <summary>
        /// 删除套餐菜式配置
        /// </summary>
        /// <param name="smci">套餐菜式配置实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuConfigDelete(SuiteMenuConfigInfo smci)
        {
            try
            {
                string procName = "sp_SuiteMenuConfigDelete";
                // Only the configuration ID is sent to the delete procedure.
                dp.addParamenters("@id", smci.ID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取套餐配置的菜式类别
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns></returns>
        public IList<SuiteMenuConfigDataInfo> SuiteMenuConfigDataGet(int restID)
        {
            try
            {

                // Filters by restaurant only. This is the last of the four lookups
                // SuiteMenuGetByRestID runs.
                IList<SuiteMenuConfigDataInfo> result = new List<SuiteMenuConfigDataInfo>();
                string procName = "sp_SuiteMenuConfigDataGet";
                dp.addParamenters("@restID", restID);
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Columns are read by name. Id, restID, menuID, configID, elementID,
                        // amount and classID are parsed as int, and name stays as text. The
                        // constructor takes them in that order.
                        SuiteMenuConfigDataInfo buffsmdi = new SuiteMenuConfigDataInfo(int.Parse(resultData.Rows[i]["id"].ToString()),
                            int.Parse(resultData.Rows[i]["restID"].ToString()),
                            int.Parse(resultData.Rows[i]["menuID"].ToString()),
                            int.Parse(resultData.Rows[i]["configID"].ToString()),
                            int.Parse(resultData.Rows[i]["elementID"].ToString()),
                            int.Parse(resultData.Rows[i]["amount"].ToString()),
                            int.Parse(resultData.Rows[i]["classID"].ToString()),
                            resultData.Rows[i]["name"].ToString()
                            );
                        result.Add(buffsmdi);
                    }
                    resultData.Dispose();
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// Has no try block, so database or conversion errors reach the caller unlogged. The
        /// incoming info supplies only RestID and ConfigID as filters.
        /// </summary>
        public IList<SuiteMenuContentInfo> SuiteMenuContentGet(SuiteMenuContentInfo info)
        {
            string procName = "[sp_suiteMenuConfigDataGet]";
            dp.addParamenters("@restID", info.RestID);
            dp.addParamenters("@configID", info.ConfigID);
            DataTable dt = dp.execSPGetDataTable(procName);
            IList<SuiteMenuContentInfo> infolist = new List<SuiteMenuContentInfo>();
            if (dt != null)
            {
                
                foreach (DataRow dr in dt.Rows)
                {
                    // The info parameter is reused as the loop variable. Each row gets a brand-new
                    // object, so the caller's original object is not modified and is not added to
                    // the list.
                    info = new SuiteMenuContentInfo();
                    // Values are taken with Convert by column name, including name into
                    // ElementName. Unlike the int.Parse mappings elsewhere, numeric column types
                    // are converted directly without going through a string.
                    info.RestID = Convert.ToInt32(dr["restID"]);
                    info.MenuID = Convert.ToInt32(dr["menuID"]);
                    info.ConfigID = Convert.ToInt32(dr["ConfigID"]);
                    info.ClassID = Convert.ToInt32(dr["classID"]);
                    info.ElementID = Convert.ToInt32(dr["ElementID"]);
                    info.ElementName = Convert.ToString(dr["name"]);
                    info.Amount = Convert.ToInt32(dr["amount"]);
                    info.ID = Convert.ToInt32(dr["id"]);
                    infolist.Add(info);
                }
                // Disposed after the loop, only when a table was returned.
                dt.Dispose();
            }
            return infolist;
        }
        /// <summary>
        /// 获取所有菜式素材类别
        /// </summary>
        /// <returns>菜式素材类别列</returns>
        public IList<SuiteMenuContentClassInfo> SuiteMenuContentClassGet()
        {
            try
            {
                IList<SuiteMenuContentClassInfo> result = new List<SuiteMenuContentClassInfo>();
                string procName = "sp_SuiteMenuContentClassGet";
                // The procedure takes no parameters and returns every content class row.
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Positional mapping: column 0 is parsed as the int ID, and columns 1 and
                        // 2 are passed as text in that order.
                        SuiteMenuContentClassInfo buffsmci = new SuiteMenuContentClassInfo(int.Parse(resultData.Rows[i][0].ToString()),
                            resultData.Rows[i][1].ToString(),
                            resultData.Rows[i][2].ToString()
                            );
                        result.Add(buffsmci);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取菜式素材类别
        /// </summary>
        /// <param name="classID">素材类别ID</param>
        /// <returns>菜式素材类别</returns>
        public SuiteMenuContentClassInfo SuiteMenuContentClassGet(int classID)
        {
            try
            {
                SuiteMenuContentClassInfo buffsmcci = new SuiteMenuContentClassInfo();
                IList<SuiteMenuContentClassInfo> unserIList = new List<SuiteMenuContentClassInfo>();
                // Fetches the whole class list on every call and searches it in memory, so each
                // single lookup costs one full query.
                unserIList=SuiteMenuContentClassGet();
                for (int i = 0; i < unserIList.Count; i++)
                {
                    // A linear scan that returns the first entry whose ID equals classID.
                    // Duplicate IDs in the result would resolve to the earliest row.
                    if (unserIList[i].ID == classID)
                    {
                        return unserIList[i];
                    }
                }
                // No match returns a new default object rather than null.
                return new SuiteMenuContentClassInfo();
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 菜式素材类别添加
        /// </summary>
        /// <param name="smcci">菜式素材类别</param>
        /// <returns>结果</returns>
        public int SuiteMenuContentClassAdd(SuiteMenuContentClassInfo smcci)
        {
            try
            {
                string procName = "sp_SuiteMenuContentClassAdd";
                // The ID is included, so SuiteMenuContentClassUpdate sends the same three
                // parameters.
                dp.addParamenters("@id", smcci.ID);
                dp.addParamenters("@Name", smcci.Name);
                dp.addParamenters("@remark", smcci.Note);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 菜式素材类别修改
        /// </summary>
        /// <param name="smcci">菜式素材类别</param>
        /// <returns>结果</returns>
        public int SuiteMenuContentClassUpdate(SuiteMenuContentClassInfo smcci)
        {
            // Content class updates share the add procedure.
            return SuiteMenuContentClassAdd(smcci);
        }
        /// <summary>
        /// 菜式素材类别删除
        /// </summary>
        /// <param name="smcci">菜式素材类别</param>
        /// <returns>结果</returns>
        public int SuiteMenuContentClassDelete(SuiteMenuContentClassInfo smcci)
        {
            try
            {
                string procName = "sp_SuiteMenuContentClassDelete";
                // Only the ID is sent to the delete procedure.
                dp.addParamenters("@id", smcci.ID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取前端详细需要的所有信息
        /// </summary>
        /// <param name="configID"></param>
        /// <returns></returns>
        public SuiteMenuConfigDataDetailInfo SuiteMenuConfigDetailGet(int configID)
        {
            try
            {
                SuiteMenuConfigDataDetailInfo info = new SuiteMenuConfigDataDetailInfo();
                IList<SuiteMenuElementDetailInfo> infoList = new List<SuiteMenuElementDetailInfo>();
                // One call to this procedure is expected to return two result sets. Table 0 holds
                // the configuration header, and table 1 holds its element rows.
                string procName = "sp_suiteMenuConfigDetailallGet";
                dp.addParamenters("@configID", configID);
                DataSet ds = dp.execSPGetDataSet(procName);
                // Table 1 is read before table 0. Its rows become the element list that is later
                // handed to the header object, so the list must be complete before table 0 is
                // read.
                if (ds.Tables[1] != null)
                {
                    for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                    {
                        // Id, restID, configID, elementID, classID, amount and expendAmount are
                        // parsed as int, and name stays as text. The constructor receives name
                        // before classID.
                        SuiteMenuElementDetailInfo elementInfo = new SuiteMenuElementDetailInfo(int.Parse(ds.Tables[1].Rows[i]["id"].ToString()),
                                             int.Parse(ds.Tables[1].Rows[i]["restID"].ToString()),
                                             int.Parse(ds.Tables[1].Rows[i]["configID"].ToString()),
                                             int.Parse(ds.Tables[1].Rows[i]["elementID"].ToString()),
                                             ds.Tables[1].Rows[i]["name"].ToString(),
                                             int.Parse(ds.Tables[1].Rows[i]["classID"].ToString()),
                                             int.Parse(ds.Tables[1].Rows[i]["amount"].ToString()),
                                             int.Parse(ds.Tables[1].Rows[i]["expendAmount"].ToString()));
                        infoList.Add(elementInfo);
                    }
                    
                }
                // The header is built only when a table 0 exists. Otherwise the default
                // SuiteMenuConfigDataDetailInfo created at the start is returned, which does not
                // carry infoList.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0] != null)
                    {
                        try
                        {
                            // Only the first row of table 0 is read. For example, a config whose
                            // header row has price 30 and discount 0.8 becomes one object holding
                            // those floats, the header's IDs and names, and every element row from
                            // table 1.
                            info = new SuiteMenuConfigDataDetailInfo(int.Parse(ds.Tables[0].Rows[0]["restID"].ToString()),
                                                                    int.Parse(ds.Tables[0].Rows[0]["isDeliver"].ToString()),
                                                                    int.Parse(ds.Tables[0].Rows[0]["classID"].ToString()),
                                                                    int.Parse(ds.Tables[0].Rows[0]["classDeliverDay"].ToString()),
                                                                    int.Parse(ds.Tables[0].Rows[0]["menuID"].ToString()),
                                                                    int.Parse(ds.Tables[0].Rows[0]["menudeliverday"].ToString()),
                                                                    ds.Tables[0].Rows[0]["menuName"].ToString(),
                                                                    int.Parse(ds.Tables[0].Rows[0]["configID"].ToString()),
                                                                    ds.Tables[0].Rows[0]["configName"].ToString(),
                                                                    float.Parse(ds.Tables[0].Rows[0]["price"].ToString()),
                                                                    float.Parse(ds.Tables[0].Rows[0]["discount"].ToString()),
                                                                     int.Parse(ds.Tables[0].Rows[0]["integral"].ToString()),
                                                                    infoList);
                        }
                        catch (Exception ex)
                        {
                            // A failure while building the header is rethrown with only ex.Source
                            // as its message. The outer catch then records that new exception and
                            // rethrows the fixed-message exception.
                            throw new Exception(ex.Source);
                        }
                    }
                }
                // The DataSet is disposed only on the success path, after both tables have been
                // copied into objects.
                ds.Dispose();
                return info;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取菜式内容
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <param name="configID">配置ID</param>
        /// <returns>菜式内容列表</returns>
        public IList<SuiteMenuContentInfo> SuiteMenuContentGet(int restID, int menuID, int configID)
        {
            // Forwards with classID and ID set to zero, so only the restaurant, dish and config
            // filters narrow the result.
            return this.SuiteMenuContentGet(restID, menuID, configID, 0, 0);
        }

        /// <summary>
        /// 获取菜式内容
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="menuID">菜式ID</param>
        /// <param name="configID">配置ID</param>
        /// <param name="classID">素材类型ID</param>
        /// <param name="ID">素材内容ID</param>
        /// <returns>菜式内容列表</returns>
        public IList<SuiteMenuContentInfo> SuiteMenuContentGet(int restID, int menuID, int configID,int classID,int ID)
        {
            try
            {
                IList<SuiteMenuContentInfo> result = new List<SuiteMenuContentInfo>();
                string procName = "sp_SuiteMenuContentGet";
                // The content ID goes to @ID. All five filters are sent, with zero for any the
                // caller did not set.
                dp.addParamenters("@ID", ID);
                dp.addParamenters("@restID", restID);
                dp.addParamenters("@menuID", menuID);
                dp.addParamenters("@configID", configID);
                dp.addParamenters("@classID", classID);
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Columns are read by name. Id, restID, configID, elementID and classID
                        // are parsed as int, and elementName stays as text. No dish ID or amount
                        // is read here, unlike the entity-based SuiteMenuContentGet above.
                        SuiteMenuContentInfo buffsmci = new SuiteMenuContentInfo(   int.Parse(resultData.Rows[i]["id"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["restID"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["configID"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["elementID"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["classID"].ToString()), 
                                                                                    resultData.Rows[i]["elementName"].ToString()
                                                                                );
                        result.Add(buffsmci);
                    }
                    resultData.Dispose();
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 通过菜馆ID获取菜式内容
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <returns>菜式内容列表</returns>
        public IList<SuiteMenuContentInfo> SuiteMenuContentGetByRestID(int restID)
        {
            // Restaurant filter only, through the three-argument overload, which in turn zeroes
            // the class and content IDs.
            return this.SuiteMenuContentGet(restID, 0, 0);
        }
        /// <summary>
        /// 通过配置ID获取菜式内容
        /// </summary>
        /// <param name="configID">配置ID</param>
        /// <returns>菜式内容列表</returns>
        public IList<SuiteMenuContentInfo> SuiteMenuContentGetByConfigID(int configID)
        {
            // Config filter only. The restaurant and dish IDs are sent as zero.
            return this.SuiteMenuContentGet(0, 0, configID);
        }

        /// <summary>
        /// 菜式内容添加
        /// </summary>
        /// <param name="smci">菜式内容实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuContentAdd(SuiteMenuContentInfo smci)
        {
            try
            {
                string procName = "sp_SuiteMenuContentAdd";
                // Five fields are sent, the ID included. MenuID and Amount are not passed to the
                // add procedure.
                dp.addParamenters("@id", smci.ID);
                dp.addParamenters("@restID", smci.RestID);
                dp.addParamenters("@classID", smci.ClassID);
                dp.addParamenters("@configID", smci.ConfigID);
                dp.addParamenters("@elementID", smci.ElementID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 菜式内容修改
        /// </summary>
        /// <param name="smci">菜式内容实体</param>
        /// <returns>结果</returns>
        public int SuiteMenuContentUpdate(SuiteMenuContentInfo smci)
        {
            // Content updates share the add procedure and its five parameters.
            return SuiteMenuContentAdd(smci);
        }
        /// <summary>
        /// 菜式内容删除
        /// </summary>
        /// <param name="smci">菜式内容实体</param>
        /// <returns>结果</returns>
        public int suiteMenuContentDelete(SuiteMenuContentInfo smci)
        {
            try
            {
                string procName = "sp_SuiteMenuContentDelete";
                // Only the content ID is sent to the delete procedure.
                dp.addParamenters("@id", smci.ID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }


        /// <summary>
        /// 获取套餐数据管理素材元素信息
        /// </summary>
        /// <param name="elementID">素材ID</param>
        /// <returns>取得套餐数据管理素材元素信息实体</returns>
        public SuiteMenuElementInfo SuiteMenuElementGet(int elementID)
        {
            // Looks up by element ID alone, with zero for restaurant, class and config. It returns
            // the first match, or a new default object when the list is empty. It adds no catch of
            // its own, but the overload it calls has one.
            IList<SuiteMenuElementInfo> infoList = this.SuiteMenuElementGet(0, 0, 0, elementID);
            if (infoList.Count > 0)
                return infoList[0];
            else
                return new SuiteMenuElementInfo();
        }
        /// <summary>
        /// 获取套餐数据管理素材元素分页列表
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="classID">素材类型ID</param>
        /// <param name="configID">配置ID</param>
        /// <param name="elementID">素材ID</param>
        /// <param name="pageSize">每页数量</param>
        /// <param name="page">当前页数</param>
        /// <returns></returns>
        public DataTableData SuiteMenuElementGet(int restID, int classID, int configID, int elementID,int pageSize, int page)
        {
            try
            {
                string procName = "sp_SuiteMenuElementGet";
                // The same four filters as the list overload are staged here. Paging is not staged
                // as procedure parameters.
                dp.addParamenters("@ID", elementID);
                dp.addParamenters("@restID", restID);
                dp.addParamenters("@classID", classID);
                dp.addParamenters("@configID", configID);
                // Page size and page number are handed to execSPGetPageDataTable as arguments, and
                // its DataTableData is returned unchanged.
                DataTableData dtd = dp.execSPGetPageDataTable(procName, pageSize, page);
                return dtd;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取套餐数据管理素材元素信息列表
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <param name="classID">素材类型ID</param>
        /// <param name="configID">配置ID</param>
        /// <param name="elementID">素材ID</param>
        /// <returns>取得套餐数据管理素材元素信息列表实体(IList<SuiteMenuElementInfo>)</returns>
        public IList<SuiteMenuElementInfo> SuiteMenuElementGet(int restID, int classID, int configID, int elementID)
        {
            try
            {
                IList<SuiteMenuElementInfo> result = new List<SuiteMenuElementInfo>();
                string procName = "sp_SuiteMenuElementGet";
                // The element ID goes to @ID. The other three filters are sent as given, so zero
                // means the caller did not set that filter.
                dp.addParamenters("@ID", elementID);
                dp.addParamenters("@restID", restID);
                dp.addParamenters("@classID", classID);
                dp.addParamenters("@configID", configID);
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        // Id, restID, classID and amount are parsed as int, and className, name
                        // and note stay as text. The constructor order puts className before name
                        // and amount before note.
                        SuiteMenuElementInfo buffsmci = new SuiteMenuElementInfo(   int.Parse(resultData.Rows[i]["id"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["restID"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["classID"].ToString()),
                                                                                    resultData.Rows[i]["className"].ToString(),
                                                                                    resultData.Rows[i]["name"].ToString(),
                                                                                    int.Parse(resultData.Rows[i]["amount"].ToString()), 
                                                                                    resultData.Rows[i]["note"].ToString()
                                                                                );
                        result.Add(buffsmci);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 获取套餐数据管理素材元素信息列表
        /// </summary>
        /// <param name="info">素材查询条件(菜馆ID,素材类型ID,配置ID,素材ID,素材名称)</param>
        /// <returns>取得套餐数据管理素材元素信息列表</returns>
        public IList<SuiteMenuElementInfo> SuiteMenuElementGet(SuiteMenuElementDetailInfo info)
        {
            try
            {
                IList<SuiteMenuElementInfo> result = new List<SuiteMenuElementInfo>();
                string procName = "sp_SuiteMenuElementGet";
                dp.addParamenters("@ID", info.ElementID);
                dp.addParamenters("@restID", info.RestID);
                dp.addParamenters("@classID", info.ClassID);
                dp.addParamenters("@configID", info.ConfigID);
                // This overload adds @name from the detail entity, so it can narrow results by
                // name as well as by the four IDs. Otherwise it uses the same procedure and row
                // mapping as the four-int overload.
                dp.addParamenters("@name", info.Name);
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        SuiteMenuElementInfo buffsmci = new SuiteMenuElementInfo( int.Parse(resultData.Rows[i]["id"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["restID"].ToString()),
                                                                                    int.Parse(resultData.Rows[i]["classID"].ToString()),
                                                                                    resultData.Rows[i]["className"].ToString(),
                                                                                    resultData.Rows[i]["name"].ToString(),
                                                                                    int.Parse(resultData.Rows[i]["amount"].ToString()), 
                                                                                    resultData.Rows[i]["note"].ToString()
                                                                                );
                        result.Add(buffsmci);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 通过素材类型ID获取素材列表
        /// </summary>
        /// <param name="classID">类型ID</param>
        /// <returns>素材列表(IList<SuiteMenuElementInfo>)</returns>
        public IList<SuiteMenuElementInfo> SuiteMenuElementGetByClassID(int classID)
        {
            // Class filter only. Restaurant, config and element IDs are sent as zero.
            return this.SuiteMenuElementGet(0, classID, 0, 0);
        }
        /// <summary>
        /// 通过配置ID获取素材列表
        /// </summary>
        /// <param name="configID">配置ID</param>
        /// <returns>素材列表(IList<SuiteMenuElementInfo>)</returns>
        public IList<SuiteMenuElementInfo> SuiteMenuElementGetByConfigID(int configID)
        {
            // Config filter only. Restaurant, class and element IDs are sent as zero.
            return this.SuiteMenuElementGet(0, 0, configID, 0);
        }
        /// <summary>
        /// 通过菜馆ID获取素材列表
        /// </summary>
        /// <param name="restID">菜馆ID</param>
        /// <returns>素材列表(IList<SuiteMenuElementInfo>)</returns>
        public IList<SuiteMenuElementInfo> SuiteMenuElementGetByRestID(int restID)
        {
            // Restaurant filter only. Class, config and element IDs are sent as zero.
            return this.SuiteMenuElementGet(restID, 0, 0, 0);
        }
        /// <summary>
        /// 套餐数据管理素材元素信息添加
        /// </summary>
        /// <param name="smei">素材元素信息实体</param>
        /// <returns>操作结果</returns>
        public int SuiteMenuElementAdd(SuiteMenuElementInfo smei)
        {
            try
            {
                string procName = "sp_SuiteMenuElementAdd";
                // Six fields are staged, the ID included, and SuiteMenuElementUpdate sends the
                // same set.
                dp.addParamenters("@id", smei.ID);
                dp.addParamenters("@restid", smei.RestID);
                dp.addParamenters("@classid", smei.ClassID);
                dp.addParamenters("@Name", smei.Name);
                dp.addParamenters("@amount", smei.Amount);
                dp.addParamenters("@remark", smei.Note);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 套餐数据管理素材元素信息修改
        /// </summary>
        /// <param name="smei">素材元素信息实体</param>
        /// <returns>操作结果</returns>
        public int SuiteMenuElementUpdate(SuiteMenuElementInfo smei)
        {
            // Element updates share the add procedure.
            return SuiteMenuElementAdd(smei);
        }
        /// <summary>
        /// 套餐数据管理素材元素信息删除
        /// </summary>
        /// <param name="smei">素材元素信息实体</param>
        /// <returns>操作结果</returns>
        public int SuiteMenuElementDelete(SuiteMenuElementInfo smei)
        {
            try
            {
                string procName = "sp_SuiteMenuElementDelete";
                // Only the element ID is sent to the delete procedure.
                dp.addParamenters("@id", smei.ID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }


        /// <summary>
        /// 依据参数，删除该菜馆的菜式素材
        /// </summary>
        /// <param name="info">操作范本(restID必填)</param>
        /// <returns>删除操作结果</returns>
        public int SuiteMenuElementDeleteByClassID(SuiteMenuElementInfo info)
        {
            try
            {
                string procName = "[sp_SuiteMenuElementDeleteByClassID]";
                // Sends the restaurant and class IDs of the template object. Per the summary,
                // RestID must be filled. Which rows are removed for a given pair is decided by the
                // procedure.
                dp.addParamenters("@restID",info.RestID);
                dp.addParamenters("@classID", info.ClassID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }

        }


        /// <summary>
        /// 依据参数，获得菜式列表(给前台以及处理后返回而不同)
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">页大小</param>
        /// <returns>套餐菜式列表</returns>
        public SuiteMenuTableList SuiteMenuTableGetList(SuiteMenuTableInfo info, int pageIndex, int pageSize)
        {
            // This method clears dp's parameters before staging its own, unlike most methods in
            // this class. It also has no try block, so errors reach the caller without being
            // recorded.
            dp.ClearSqlPareamters();
            dp.addParamenters("@restID",info.RestID);
            dp.addParamenters("@classID", info.ClassID);
            dp.addParamenters("@menuID", info.ID);
            dp.addParamenters("@deliverDay", info.DeliverDay);
            dp.addParamenters("@orderByPrice", info.OrderByPrice);
            dp.addParamenters("@pageSize",pageSize);
            dp.addParamenters("@pageIndex", pageIndex);
            // @manage is 0 here and 1 in SuiteMenuTableGetPriceList. The same procedure serves
            // both, and this flag selects the result shape each method reads.
            dp.addParamenters("@manage", 0);
            // Expects two result sets: dish rows in table 0 and one paging row in table 1.
            DataSet ds = dp.execSPGetDataSet("[dp_suiteMenuTableGet]");
            SuiteMenuTableList list = new SuiteMenuTableList();
            if (ds != null)
            {
                // Each row fills only ID, RestID, Name, PhotoID and PriceStr. Every other field of
                // the new SuiteMenuTableInfo keeps its default. The info parameter is reused as
                // the loop variable, so the caller's object is not changed.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    info = new SuiteMenuTableInfo();
                    info.ID = Convert.ToInt32(dr["id"]);
                    info.RestID = Convert.ToInt32(dr["restID"]);
                    info.Name = Convert.ToString(dr["name"]);
                    info.PhotoID = Convert.ToInt32(dr["photoID"]);
                    info.PriceStr = Convert.ToString(dr["priceStr"]);
                    list.List.Add(info);
                }
                // The paging figures are copied only when table 1 has a row. Otherwise
                // list.PageInfo keeps whatever values SuiteMenuTableList gives it when
                // constructed.
                if (ds.Tables[1].Rows.Count > 0)
                {

                    list.PageInfo.PageIndex = Convert.ToInt32(ds.Tables[1].Rows[0]["pageIndex"]);
                    list.PageInfo.PageSize = Convert.ToInt32(ds.Tables[1].Rows[0]["pageSize"]);
                    list.PageInfo.TotalCount = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalCount"]);
                    list.PageInfo.TotalPage = Convert.ToInt32(ds.Tables[1].Rows[0]["TotalPage"]);
                }
            }
            return list;
        }

        /// <summary>
        /// 依据参数，获得菜式列表(后台,返回指定格式的APP)
        /// </summary>
        /// <param name="info">套餐菜式信息</param>
        /// <returns>只有价格字符串的数据源</returns>
        public float[] SuiteMenuTableGetPriceList(SuiteMenuTableInfo info)
        {
            // Clears staged parameters first, then sends the four filters with @manage 1. Unlike
            // SuiteMenuTableGetList, it sends neither paging nor price ordering.
            dp.ClearSqlPareamters();
            dp.addParamenters("@restID", info.RestID);
            dp.addParamenters("@classID", info.ClassID);
            dp.addParamenters("@menuID", info.ID);
            dp.addParamenters("@deliverDay", info.DeliverDay);
            dp.addParamenters("@manage", 1);
            DataTable dt = dp.execSPGetDataTable("[dp_suiteMenuTableGet]");
            // Starts as null and is replaced only when rows exist.
            float[] priceStrList = null;
            // A result with zero rows returns null rather than an empty array. For example, two
            // rows with prices 12.5 and 18 give the two-element array {12.5f, 18f} in row order.
            if (dt.Rows.Count > 0)
            {
                priceStrList = new float[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Reads the price column by name and converts it with Convert.ToSingle, one
                    // entry per row at the same index.
                    priceStrList[i] = System.Convert.ToSingle(dt.Rows[i]["price"]);
                }
            }
            return priceStrList;
        }

        /// <summary>
        /// 依据套餐菜式ID，获得价格列表
        /// </summary>
        /// <param name="suiteMenuID">套餐菜式ID</param>
        /// <returns>价格数据源</returns>
        public int[] SuiteMenuTableGetPrice(int suiteMenuID)
        {
            // Clears staged parameters, then sends only the dish ID to a procedure separate from
            // the one the list methods use.
            dp.ClearSqlPareamters();
            dp.addParamenters("@menuID", suiteMenuID);
            DataTable dt = dp.execSPGetDataTable("[dp_suiteMenuTable_GetPriceList]");
            // Stays null only when no table comes back.
            int[] priceStrList = null;
            // Unlike SuiteMenuTableGetPriceList, a non-null table with zero rows gives an empty
            // array here. Only a null table gives null.
            if (dt != null)
            {
                priceStrList = new int[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Takes the first column of each row by position and converts it to int. For
                    // example, rows holding 20 and 35 give {20, 35}.
                    priceStrList[i] = System.Convert.ToInt32(dt.Rows[i][0]);
                }
            }
            return priceStrList;
        } 

        /// <summary>
        /// Loads every element class with no filter. Column 0 is parsed as the int ID, and columns
        /// 1 and 2 are passed as text in that order. Errors are recorded and rethrown with the
        /// fixed message, as in the other catch blocks.
        /// </summary>
        public IList<SuiteMenuElementClassInfo> SuiteMenuElementClassGet()
        {
            try
            {
                IList<SuiteMenuElementClassInfo> result = new List<SuiteMenuElementClassInfo>();
                string procName = "sp_SuiteMenuElementClassGet";
                DataTable resultData = dp.execSPGetDataTable(procName);
                if (resultData != null)
                {
                    for (int i = 0; i < resultData.Rows.Count; i++)
                    {
                        SuiteMenuElementClassInfo buffsmci = new SuiteMenuElementClassInfo(int.Parse(resultData.Rows[i][0].ToString()),
                            resultData.Rows[i][1].ToString(),
                            resultData.Rows[i][2].ToString()
                            );
                        result.Add(buffsmci);
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        public SuiteMenuElementClassInfo SuiteMenuElementClassGet(int id)
        {
            // An ID of zero or less skips the query and returns an empty object straight away.
            if (id > 0)
            {
                // Fetches the full class list and scans it for the first entry with a matching ID.
                // Each call therefore runs one unfiltered query.
                IList<SuiteMenuElementClassInfo> result = SuiteMenuElementClassGet();
                for (int i = 0; i < result.Count; i++)
                {
                    if (id == result[i].ID)
                        return result[i];
                }
            }
            // Reached both for a non-positive ID and for a positive ID with no match, so the
            // caller cannot tell those two cases apart from the return value.
            return new SuiteMenuElementClassInfo();
        }
        /// <summary>
        /// 套餐数据管理素材元素信息类别添加
        /// </summary>
        /// <param name="smeci">素材元素信息类别实体</param>
        /// <returns>操作结果</returns>
        public int SuiteMenuElementClassAdd(SuiteMenuElementClassInfo smeci)
        {
            try
            {
                string procName = "sp_SuiteMenuElementClassAdd";
                // The ID is included, so SuiteMenuElementClassUpdate sends the same three
                // parameters.
                dp.addParamenters("@id", smeci.ID);
                dp.addParamenters("@Name", smeci.Name);
                dp.addParamenters("@remark", smeci.Note);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        /// <summary>
        /// 套餐数据管理素材元素信息类别修改
        /// </summary>
        /// <param name="smeci">素材元素信息类别实体</param>
        /// <returns>操作结果</returns>
        public int SuiteMenuElementClassUpdate(SuiteMenuElementClassInfo smeci)
        {
            // Element class updates share the add procedure.
            return SuiteMenuElementClassAdd(smeci);
        }
        /// <summary>
        /// 套餐数据管理素材元素信息类别删除
        /// </summary>
        /// <param name="smeci">素材元素信息类别实体</param>
        /// <returns>操作结果</returns>
        public int SuiteMenuElementClassDelete(SuiteMenuElementClassInfo smeci)
        {
            try
            {
                string procName = "sp_SuiteMenuElementClassDelete";
                // Only the class ID is sent to the delete procedure.
                dp.addParamenters("@id",smeci.ID);
                return dp.execSPScalar(procName);
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        /// <summary>
        /// 套餐操作
        /// </summary>
        /// <param name="classID">要操作的类型</param>
        /// <param name="operation">增加,修改,删除操作符</param>
        /// <returns>执行结果</returns>
        public int SuiteMenuClassManage(int classID, string operation)
        {
            try
            {
                // Sends the class ID and the operation text unchanged to a single manage
                // procedure. The add, modify or delete choice is decided there by the operation
                // value.
                dp.addParamenters("@id", classID);
                dp.addParamenters("@operation", operation);
                return dp.execSPScalar("[sp_SuiteMenuClassManage]");
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        public int SuiteMenuListAdd(SuiteMenuListInfo smli)
        {
            try
            {
                dp.addParamenters("@classID", smli.ClassId);
                dp.addParamenters("@strID", smli.MenuIDS);
                return dp.execSPScalar("[sp_SuiteMenuListAdd]");
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }
        public int SuiteMenuListDelete(SuiteMenuListInfo smli)
        {
            try
            {
                // Uses the same two parameters as SuiteMenuListAdd, but runs the delete procedure
                // for that class and ID value.
                dp.addParamenters("@classID", smli.ClassId);
                dp.addParamenters("@strID", smli.MenuIDS);
                return dp.execSPScalar("[sp_SuiteMenuListDelete]");
            }
            catch (Exception e)
            {
                errorCatchLog.Record(e.Message + e.StackTrace, "套餐操作错误");
                throw new Exception("套餐数据库操作错误,已经写入系统错误日志表.");
            }
        }

        public SuiteMenuListInfo SuiteMenuListGetByClassID(int classID)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
