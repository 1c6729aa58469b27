/*
 * Saves and reads MSN chat messages through stored procedures on one SqlDataport held in the field
 * dp. AppendMsnChatInfo adds the user id, email and content as parameters and runs the append
 * procedure. GetMsnChatList adds an email and a start and end time, runs the list procedure and
 * maps every returned row to a MsnChatInfo. In each method the parameters are added to the shared
 * dp just before the call that runs the procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sydania.Model;
using sydania.IDAL.Msn;

namespace sydania.DataProviders
{
    public class MsnChat : IMsnChat
    {
        SqlDataport dp = new SqlDataport();

        #region IMsnChat 成员

        /// <summary>
        /// 添加Msn聊天信息
        /// </summary>
        /// <param name="objInfo"></param>
        public bool AppendMsnChatInfo(sydania.Model.MsnChatInfo objInfo)
        {            
            dp.addParamenters("@UserId", objInfo.UserId);
            dp.addParamenters("@Email", objInfo.Email);
            dp.addParamenters("@Content", objInfo.Content);

            // Success depends only on the procedure's scalar result being above zero; a result of
            // 0 or a negative number gives false.
            if (dp.execSPScalar("sp_MsnChat_append") > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取chat记录
        /// </summary>
        /// <returns></returns>
        public IList<sydania.Model.MsnChatInfo> GetMsnChatList(string Email, DateTime StartDate, DateTime EndDate)
        {
            IList<sydania.Model.MsnChatInfo> objList = new List<sydania.Model.MsnChatInfo>();

            string proc = "sp_MsnChatListSelect";

            dp.addParamenters("@Email", Email);
            dp.addParamenters("@StartTime", StartDate);
            dp.addParamenters("@EndTime", EndDate);

            DataTable dt = dp.execSPGetDataTable(proc);

            // execSPGetDataTable returns null when the procedure gives no result set; that case
            // and an empty table both reach the else branch.
            if (dt != null && dt.Rows.Count != 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MsnChatInfo obj = new MsnChatInfo();
                    {
                        // Each column is read through ToString and then parsed, so a NULL in ID,
                        // userID or postTime becomes an empty string, and Int32.Parse or
                        // DateTime.Parse throws a FormatException.
                        obj.Id = Int32.Parse(dt.Rows[i]["ID"].ToString());
                        obj.UserId = Int32.Parse(dt.Rows[i]["userID"].ToString());
                        obj.Email = dt.Rows[i]["email"].ToString();
                        obj.Content = dt.Rows[i]["content"].ToString();
                        obj.PostTime = DateTime.Parse(dt.Rows[i]["postTime"].ToString());

                        dt.Dispose();

                        objList.Add(obj);
                    };
                }
            }
            else
            {
                // With no rows the list is still not empty: it holds one placeholder with Id 0,
                // UserId 0, empty strings and the current time. Callers therefore see Count 1 and
                // must check Id to tell the placeholder from real data.
                MsnChatInfo obj = new MsnChatInfo();
                {
                    obj.Id = 0;
                    obj.UserId = 0;
                    obj.Email = "";
                    obj.Content = "";
                    obj.PostTime = System.DateTime.Now;

                    objList.Add(obj);
                };
            }

            return objList;
        }

        #endregion
    }
}
