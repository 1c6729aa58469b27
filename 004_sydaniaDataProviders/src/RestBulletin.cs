/*
 * Reads and writes restaurant bulletins and bulletin classes by mapping model fields onto stored
 * procedure parameters. All calls go through one SqlDataport held by the instance, and its
 * parameter list is state shared by every method. Every method except the single-row Get calls
 * ClearSqlPareamters, adds its own values and then runs the procedure named in the sp field.
 * Results come back as a DataRow, DataTable, paged DataTableData, scalar int or filled
 * RestBulletinInfo.
 */
using System;
using System.Data;
using sydania.IDAL;
using sydania.Utility;
using sydania.Model;

namespace sydania.DataProviders
{
    public class RestBulletin : IRestBulletin
    {

        /// <summary>
        /// Lives as long as the instance. Each parameterised method calls ClearSqlPareamters on it
        /// before adding values, so a call must finish before the next one starts.
        /// </summary>
        SqlDataport dp = new SqlDataport();
        string sp = "";

        public RestBulletin() { }
        /// <summary>
        /// Inserts a bulletin using every field of restBullet, including its id, and returns the
        /// procedure's scalar. ClassID is sent as text.
        /// </summary>
        public int Add(RestBulletinInfo restBullet)
        {
            dp.ClearSqlPareamters();
            sp = "sp_restBulletin_add";
            dp.addParamenters("@ID", restBullet.RestBulletId);
            dp.addParamenters("@restID", restBullet.RestId);
            dp.addParamenters("@toUrl", restBullet.ToUrl);
            dp.addParamenters("@title", restBullet.Title);
            dp.addParamenters("@classID", restBullet.ClassID.ToString());
            dp.addParamenters("@content", restBullet.Content);
            dp.addParamenters("@postTime", restBullet.PostTime);
            dp.addParamenters("@startTime", restBullet.StartTime);
            dp.addParamenters("@endTime", restBullet.EndTime);
            dp.addParamenters("@userID", restBullet.UserId);
            int result = dp.execSPScalar(sp);
            return result;
        }
        /// <summary>
        /// Builds the exec text by appending the numeric id to the procedure name, without clearing
        /// or adding parameters, and returns the row from getRowResult.
        /// </summary>
        public DataRow Get(RestBulletinInfo restBullet)
        {
            string restSql = "sp_restBulletin_get " + restBullet.RestBulletId.ToString();
            DataRow dr = dp.getRowResult(restSql);
            return dr;
        }

        public DataTableData Get(RestBulletinInfo restBulletin, int pageSize, int page, string startDate, string endDate)
        {
            dp.ClearSqlPareamters();
            sp = "sp_restBulletin_get ";
            dp.addParamenters("@ID", "0");
            dp.addParamenters("@restID", restBulletin.RestId);
            dp.addParamenters("@userID", restBulletin.UserId);
            dp.addParamenters("@classID", restBulletin.ClassID.ToString());
            dp.addParamenters("@startDate", startDate);
            dp.addParamenters("@endDate", endDate);
            dp.addParamenters("@state", restBulletin.State.ToString());
            dp.addParamenters("@isRead", restBulletin.IsRead.ToString());
            dp.addParamenters("@isOverdue", restBulletin.IsOverdue.ToString());
            dp.addParamenters("@isDelete", restBulletin.IsDelete);
            dp.addParamenters("@ZoneID", restBulletin.ZoneID.ToString());
            dp.addParamenters("@areaID", restBulletin.AreaID.ToString());
            dp.addParamenters("@ClassIDsIn", restBulletin.ClassIDsIn);
            dp.addParamenters("@restState", restBulletin.RestState.ToString());
            DataTableData dt = dp.execSPGetPageDataTable(sp, pageSize, page);
            return dt;
        }
        /// <summary>
        /// Copies one row into a new RestBulletinInfo. Text columns go through ToString, so a
        /// DBNull becomes an empty string. Numeric columns use Convert.ToInt32 or int.Parse, which
        /// throw on DBNull or non-numeric text. UserId is read from the adminID column, while
        /// UserName comes from userName.
        /// </summary>
        public RestBulletinInfo GetInfo(int restBulletinId)
        {
            dp.ClearSqlPareamters();
            sp = "sp_restBulletin_get ";
            dp.addParamenters("@ID", restBulletinId);
            DataRow dr = dp.execSPGetDataRow(sp);
            RestBulletinInfo restBulletin = new RestBulletinInfo();
            restBulletin.ClassName = dr["className"].ToString();
            restBulletin.Content = dr["content"].ToString();
            restBulletin.PostTime = dr["PostTime"].ToString();
            restBulletin.ClassID = Convert.ToInt32(dr["classID"]);
            restBulletin.StartTime = dr["startTime"].ToString();
            restBulletin.EndTime = dr["endTime"].ToString();
            restBulletin.State = Convert.ToInt32(dr["state"]);
            restBulletin.RestBulletId = int.Parse(dr["id"].ToString());
            restBulletin.RestId = int.Parse(dr["RestId"].ToString());
            restBulletin.Title = dr["Title"].ToString();
            restBulletin.ToUrl = dr["ToUrl"].ToString();
            restBulletin.IsDelete = Convert.ToString(dr["isDelete"]);
            restBulletin.IsOverdue = Convert.ToInt32(dr["isOverdue"]);
            restBulletin.UserId = int.Parse(dr["adminID"].ToString());
            restBulletin.AdminName = dr["adminName"].ToString();
            restBulletin.Reply = dr["reply"].ToString();
            restBulletin.IsRead = int.Parse(dr["isRead"].ToString());
            restBulletin.RestName = dr["restName"].ToString();
            restBulletin.Position = int.Parse(dr["position"].ToString());
            restBulletin.UserName = dr["userName"].ToString();
            return restBulletin;
        }
        public int Delete(RestBulletinInfo restBullet)
        {
            dp.ClearSqlPareamters();
            sp = "sp_restBulletin_delete ";
            dp.addParamenters("@ID", restBullet.RestBulletId);
            dp.addParamenters("@userID", restBullet.UserId);
            dp.addParamenters("@isAdmin", "0");
            int result = dp.execSPScalar(sp, dp.getSqlParameters());
            return result;
        }
        public int UpdateState(RestBulletinInfo restBullet)
        {
            
            dp.ClearSqlPareamters();

            // Only the id and the new state are sent; the other fields of restBullet are ignored.
            sp = "[sp_restBulletin_updateState]";
            dp.addParamenters("@ID", restBullet.RestBulletId.ToString());
            dp.addParamenters("@state", restBullet.State.ToString());
            int result = dp.execSPScalar(sp, dp.getSqlParameters());
            return result;
        }
        public int UpdateBulletinInfo(RestBulletinInfo restBullet)
        {
            dp.ClearSqlPareamters();
            
            sp = "[sp_restBulletin_update]";
            dp.addParamenters("@ID", restBullet.RestBulletId.ToString());
            dp.addParamenters("@state", restBullet.State.ToString());
            dp.addParamenters("@isRead", restBullet.IsRead.ToString());
            dp.addParamenters("@restID", restBullet.RestId);
            dp.addParamenters("@toUrl", restBullet.ToUrl);
            dp.addParamenters("@title", restBullet.Title);
            dp.addParamenters("@classID", restBullet.ClassID.ToString());
            dp.addParamenters("@content", restBullet.Content);
            dp.addParamenters("@startTime", restBullet.StartTime);
            dp.addParamenters("@endTime", restBullet.EndTime);
            dp.addParamenters("@reply", restBullet.Reply);
            // The same UserId is sent both as @adminID and as @userID.
            dp.addParamenters("@adminID", restBullet.UserId);
            dp.addParamenters("@position", restBullet.Position);
            dp.addParamenters("@userID", restBullet.UserId);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Looks up classes by ClassID and passes ClassIDsIn through unchanged, returning the
        /// procedure's table.
        /// </summary>
        public DataTable RestBulletinClassGet(RestBulletinInfo info)
        {
            dp.ClearSqlPareamters();

            sp = "[sp_restBulletinClass_get]";
            dp.addParamenters("@id", info.ClassID.ToString());
            
            dp.addParamenters("@ClassIDsIn", info.ClassIDsIn);
            return dp.execSPGetDataTable(sp);
        }
        public int RestBulletinClassDelete(RestBulletinInfo info)
        {
            dp.ClearSqlPareamters();

            sp = "[sp_restBulletinClass_delete]";
            dp.addParamenters("@ID", info.ClassID.ToString());
            dp.addParamenters("@isDelete", info.IsDelete.ToString());
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Sends the class id and name, and returns the scalar.
        /// </summary>
        public int RestBulletinClassAdd(RestBulletinInfo info)
        {
            dp.ClearSqlPareamters();

            sp = "[sp_restBulletinClass_Add]";
            dp.addParamenters("@ID", info.ClassID.ToString());
            dp.addParamenters("@name", info.ClassName);
            return dp.execSPScalar(sp);
        }
        /// <summary>
        /// Passes the parent zone id, sub zone id and info.Limit, all as text, and returns the
        /// procedure's table.
        /// </summary>
        public DataTable RestBulletinGetRestCommend(CommendRestParamters info)
        {
            dp.ClearSqlPareamters();
            sp = "[sp_restBulletin_getRestCommend]";
            dp.ClearSqlPareamters();
            dp.addParamenters("@ParentZoneID", info.ParentZoneId.ToString());
            dp.addParamenters("@SubZoneID", info.SubZoneID.ToString());
            dp.addParamenters("@limit", info.Limit.ToString());
            DataTable dt = dp.execSPGetDataTable(sp);
            return dt;
        }

        #region IRestBulletin 成员


        /// <summary>
        /// Sends the restaurant id as an int and returns the procedure's rows.
        /// </summary>
        public DataTable GetRestBulletinByRestId(int restId)
        {
            dp.ClearSqlPareamters();
            sp = "[dp_GetBulletinByRestId]";
            dp.addParamenters("@restId", restId);
            DataTable dt = dp.execSPGetDataTable(sp);
            return dt;
        }

        #endregion
    }
}
