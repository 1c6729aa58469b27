/*
 * Reads and changes member points through stored procedures, and each method that reaches the
 * database builds its own new SqlDataport. Read methods return a scalar, a filled IntegralInfo or
 * IntegralDetailInfo, a list, or a paged DataTableData. Write methods turn the scalar into a bool.
 * AppendIntegral and AppendRestIntegral fix the source code and pass through UpdateIntegral.
 * RestIntegralScale instead builds plain SQL text for each id in a comma list and runs it on a
 * local data port.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using sydania.Model;
using sydania.IDAL;
using System.Data;
using System.Collections;



namespace sydania.DataProviders
{
    /// <summary>
    /// The class has no access modifier and so is internal to its assembly.
    /// </summary>
    class Integral:IIntegral 
    {
        /// <summary>
        /// Replaced by a fresh instance at the start of each database call, so nothing carries from
        /// one call to the next through this field.
        /// </summary>
        private SqlDataport _DP;
 

        #region IIntegral 成员

       
        public int GetIntegral(int UserId)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            return _DP.execSPScalar("sp_Member_Integral_GetValue");
        }

        public IntegralInfo GetIntegralAll(int UserId)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            // The user id is sent here as a string, while GetIntegral sends the int to the same
            // procedure under @UserId.
            _DP.addParamenters("@userId", UserId.ToString());
            DataRow dr = _DP.execSPGetDataRow("sp_Member_Integral_GetValue");
            // Created before the test, so a missing row returns an IntegralInfo with default field
            // values instead of null.
            IntegralInfo modelIntegral = new IntegralInfo();
            if (dr != null)
            {
                modelIntegral.UserId = UserId;
                // Convert.ToInt32 throws InvalidCastException if any of these four columns holds
                // DBNull.
                modelIntegral.Integral = Convert.ToInt32(dr["integral"]);
                modelIntegral.ExpendIntegral = Convert.ToInt32(dr["expendIntegral"]);
                modelIntegral.SpreadIntegral = Convert.ToInt32(dr["spreadIntegral"]);
                modelIntegral.UsedIntegral = Convert.ToInt32(dr["UsedIntegral"]);
                


            }
            return modelIntegral;
        }

        public int GetRestIntegral(int UserId, int RestId)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@RestId", RestId);
            return _DP.execSPScalar("sp_Member_Integral_GetRestValue");
        }

        public IList<IntegralDetailInfo> GetIntegralDetailInfo(int UserId, int Source)
        {
            // Stays null when the table is null. Callers can therefore get null, as well as an
            // empty list when there are no rows.
            List<IntegralDetailInfo> objList = null;
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@Source", Source);
            System.Data.DataTable dt = _DP.execSPGetDataTable("sp_Member_Integral_GetDetailList");
            if (dt != null)
            {
                objList = new List<IntegralDetailInfo>();
                foreach (DataRow dr in dt.Rows)
                {
                    IntegralDetailInfo objInfo = new IntegralDetailInfo();
                    // Each row needs non-null id, source, amount and orderID values, because
                    // int.Parse of an empty string throws FormatException.
                    objInfo.Id = int.Parse(dr["id"].ToString());
                    objInfo.Source = int.Parse(dr["source"].ToString());
                    objInfo.Amount = int.Parse(dr["amount"].ToString());
                    objInfo.Note = dr["note"].ToString();
                    objInfo.GetTime = DateTime.Parse(dr["getTime"].ToString());
                    objInfo.OrderId = int.Parse(dr["orderID"].ToString());
                    objList.Add(objInfo);
                }
            }
            return objList;
        }

        public DataTable IntegralDetailClassSelect(int id)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@id", id);
            return _DP.execSPGetDataTable("sp_integralDetailClassSelect");
        }

        /// <summary>
        /// The filter model carries the user, source and date range. Page size and current page go
        /// to the data port's paging call instead of into the parameter list.
        /// </summary>
        public DataTableData GetIntegralDetailPageData(IntegralDetailInfo integralDetailInfo, int pageSize, int currentPage) 
        {
             _DP = new SqlDataport();
             _DP.addParamenters("@userID", integralDetailInfo.UserId);
            _DP.addParamenters("@source", integralDetailInfo.Source);
            _DP.addParamenters("@startDate", integralDetailInfo.StartDate);
            _DP.addParamenters("@endDate", integralDetailInfo.EndDate);
             
            sydania.Model.DataTableData datatable = _DP.execSPGetPageDataTable("sp_Member_Integral_GetDetailList", pageSize, currentPage);
            return datatable;
        }


        /// <summary>
        /// Sends ID together with user and source to the same list procedure and maps the single
        /// DataRow the port returns. With no row, the result is an empty IntegralDetailInfo.
        /// </summary>
        public IntegralDetailInfo GetIntegralDetailInfo(IntegralDetailInfo integralDetailInfo)
        {
            _DP = new SqlDataport();
            _DP.addParamenters("@ID", integralDetailInfo.Id);
            _DP.addParamenters("@userID",integralDetailInfo.UserId);
            _DP.addParamenters("@source",integralDetailInfo.Source);
            IntegralDetailInfo modelIntegralDetail = new IntegralDetailInfo();
            
            System.Data.DataRow dr = _DP.execSPGetDataRow("sp_Member_Integral_GetDetailList");
            if (dr != null)
            {
                modelIntegralDetail.Id = int.Parse(dr["id"].ToString());
                modelIntegralDetail.Source = int.Parse(dr["source"].ToString());
                modelIntegralDetail.Amount = int.Parse(dr["amount"].ToString());
                modelIntegralDetail.Note = dr["note"].ToString();
                modelIntegralDetail.GetTime = DateTime.Parse(dr["getTime"].ToString());
                modelIntegralDetail.OrderId = int.Parse(dr["orderID"].ToString());

                
            }
            return modelIntegralDetail;
        }

        /// <summary>
        /// Any scalar above 0 counts as success; 0 or a negative value gives false. Source values 0
        /// and 1 are the two cases used by the shortcut methods below.
        /// </summary>
        public bool UpdateIntegral(int UserId, int RestId, int Source, int Integral, string Note, int OrderId)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@UserId", UserId);
            _DP.addParamenters("@restID", RestId);
            _DP.addParamenters("@Source", Source);
            _DP.addParamenters("@Integral", Integral);
            _DP.addParamenters("@Note", Note);
            _DP.addParamenters("@OrderId", OrderId);
            if (_DP.execSPScalar("sp_Member_Integral_Update")>0)
                return true;
            else
                return false;
        }

        public bool AppendIntegral(int UserId, int Integral,string Note)
        {
            // Uses source 0 with RestId 0 and OrderId 0. For example, AppendIntegral(7, 50, note)
            // calls UpdateIntegral(7, 0, 0, 50, note, 0).
            return UpdateIntegral(UserId, 0, 0, Integral, Note,0);
        }

        public bool AppendRestIntegral(int UserId, int RestId, int Integral, string Note,int OrderId)
        {
            // Uses source 1 and keeps the caller's RestId and OrderId.
            return UpdateIntegral(UserId, RestId, 1, Integral, Note, OrderId);
        }

        public bool MoveIntegral(int SourceUserId, int TargetUserId, int MoveIntegral,int integralClass,SystemLog sl)
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            _DP.addParamenters("@SourceUserId", SourceUserId);
            _DP.addParamenters("@TargetUserId", TargetUserId);
            _DP.addParamenters("@MoveIntegral", MoveIntegral);
            _DP.addParamenters("@IntegralClass", integralClass);
            // The SystemLog's Userid and Content are sent as @adminID and @content, so one
            // procedure call carries both the move and its log entry.
            _DP.addParamenters("@adminID", sl.Userid);
            _DP.addParamenters("@content", sl.Content);
            if (_DP.execSPScalar("sp_Member_Integral_move") > 0)
                return true;
            else 
                return false;
        }

        public int GetRegIntegral()
        {
            _DP = new SqlDataport();
            _DP.DelParamenters();
            // No parameters are sent, and the procedure's scalar is returned as is.
            return _DP.execSPScalar("sp_integral_getRegIntegral");
            
        }

        #endregion

        #region IIntegral 成员


        /// <summary>
        /// For each comma-separated id, one batch either updates or inserts the
        /// tbl_RestIntegralScale row. It then sets integralCount on the tbl_suiteMenuConfig rows
        /// with ruleMark 0. For example, restIDs "3,5" with integral 20 runs two batches, one per
        /// id.
        /// </summary>
        public bool RestIntegralScale(string restIDs, long integral)
        {
            SqlDataport sd = new SqlDataport();
            string[] temp = restIDs.Split(',');
            bool result = true;
            for (int i = 0; i < temp.Length; i++)
            {
                // long.Parse sits outside the try block. An empty or non-numeric entry, such as
                // the middle one in "3,,5", therefore throws out of the method instead of being
                // caught.
                long resID = long.Parse(temp[i].ToString());
                string sql = "if exists (select * from tbl_RestIntegralScale where restid=" + resID + ")\r\n                begin\r\n                    update tbl_RestIntegralScale set integralcount=" + integral + " where restid=" + resID + "\r\n                end \r\n                else\r\n                begin\r\n                    insert into tbl_RestIntegralScale(RestId,integralcount) values(" + resID + "," + integral + ")\r\n                end";
                sql += ";update tbl_suiteMenuConfig set integralCount=" + integral + " where restid=" + resID + " and ruleMark=0";
                try
                {
                    // A failed ExeSql sets result to false without stopping the loop, so later ids
                    // are still processed.
                    result = sd.ExeSql(sql);
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }

        #endregion
    }
}
