/*
 * Handles complaints through stored procedures. It lists the service points a user ordered from
 * recently, adds a complaint, lists complaints by state and time range, marks a complaint's state,
 * and counts untreated complaints in a range. Every method adds its parameters to the shared dp
 * field and then runs one procedure. Results come back as a raw DataTable, a list of ComplainInfo,
 * a bool or a count.
 */
using System;
using System.Collections.Generic;
using System.Data;

using sydania.Model;
using sydania.DataProviders;
using sydania.IDAL.Complain;

namespace sydania.DataProviders
{
    public class Complain:IComplain
    {

        /// <summary>
        /// Shared by every method of this class.
        /// </summary>
        SqlDataport dp = new SqlDataport();




        /// <summary>
        /// 取得一位用户最近几次下单的的服务点列表
        /// </summary>
        public System.Data.DataTable GetRestListByUserId(int UserId)
        {
            dp.addParamenters("@UserId", UserId);

            return dp.execSPGetDataTable("sp_Complain_getRestListByUserId");

        }

        /// <summary>
        /// 添加
        /// </summary>
        public bool AppendComplainInfo(ComplainInfo objInfo)
        {
            dp.addParamenters("@UserId", objInfo.UserId);
            dp.addParamenters("@RestId", objInfo.RestId);
            dp.addParamenters("@Content", objInfo.Content);

            // True only when the procedure returns exactly 1.
            if (dp.execSPScalar("sp_Complain_append") == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 请求
        /// </summary>
        public IList<ComplainInfo> GetComplainList(int Sign, DateTime StartDate, DateTime EndDate)
        {
            IList<ComplainInfo> BLL = new List<ComplainInfo>();

            string StorProCedure = "sp_ComplainListSelect";
            // The Sign argument is sent as the @state filter.
            dp.addParamenters("@state", Sign);
            dp.addParamenters("@StartTime", StartDate);
            dp.addParamenters("@EndTime", EndDate);
            DataTable dt = dp.execSPGetDataTable(StorProCedure);
            if (dt.Rows.Count != 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ComplainInfo CI = new ComplainInfo();
                    // The column names here are camel-cased, for example restID, userID and
                    // postTime, unlike the other columns read in this file.
                    CI.Id = int.Parse(dt.Rows[i]["ID"].ToString());
                    CI.RestId = int.Parse(dt.Rows[i]["restID"].ToString());
                    CI.ClassId = int.Parse(dt.Rows[i]["classID"].ToString());
                    CI.UserId = int.Parse(dt.Rows[i]["userID"].ToString());
                    CI.Title = dt.Rows[i]["title"].ToString();
                    CI.Content = dt.Rows[i]["content"].ToString();
                    CI.RestName = dt.Rows[i]["restName"].ToString();
                    CI.UserEmail = dt.Rows[i]["userEmail"].ToString();
                    CI.PostTime = DateTime.Parse(dt.Rows[i]["postTime"].ToString());
                    CI.State = int.Parse(dt.Rows[i]["state"].ToString());
                    dt.Dispose();
                    BLL.Add(CI);
                }
            }
            else
            {
                // With no rows, the list still holds one placeholder item (Id 0, empty texts,
                // PostTime set to now), so callers get Count 1 instead of an empty list. RestName
                // and UserEmail are left unset on it.
                ComplainInfo CI = new ComplainInfo();
                CI.Id = 0;
                CI.RestId = 0;
                CI.ClassId = 0;
                CI.UserId = 0;
                CI.Title = "";
                CI.Content = "";
                CI.PostTime = DateTime.Now;
                CI.State = 0;
                BLL.Add(CI);
            }
            return BLL;
        }
        /// <summary>
        /// update客户投诉
        /// </summary>
        public bool UpdateComplainListState( ComplainInfo CI)
        {
            string StorProCedure = "sp_ComplainListStateUpdate";
            dp.addParamenters("@id", CI.Id);
            // Any non-zero scalar, including a negative one, counts as success here. Append, by
            // contrast, needs exactly 1.
            if (dp.execSPScalar(StorProCedure) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 未处理客户投诉数
        /// </summary>
        public int GetUntreatedComplainCount(DateTime StartDate, DateTime EndDate)
        {

            string StorProCedure = "sp_GetUntreatedComplainCount";
            dp.addParamenters("@StartDate", StartDate);
            dp.addParamenters("@EndDate", EndDate);
            // The procedure's scalar is returned unchanged as the count.
            return dp.execSPScalar(StorProCedure);
        }


    }
}
