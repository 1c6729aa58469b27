/*
 * Pages, adds and deletes news comments through stored procedures on the shared _DP field. GetList
 * filters by content, user, email and class, and asks for one page. It copies every row of the
 * first result table into Items and the paging numbers from the second table into PageInfo. Append
 * and Delete return true only when their procedure's scalar is exactly 1.
 */
using System;
using System.Data;
using sydania.Model;
using sydania.IDAL;

namespace sydania.DataProviders
{
    public class NewsComment : INewsComment
    {
        private SqlDataport _DP = new SqlDataport();

        public NewsCommentListInfo GetList(NewsCommentParams objParam)
        {
            NewsCommentListInfo objRetInfo = new NewsCommentListInfo();

            _DP.addParamenters("@ContentId", objParam.ContentId);
            _DP.addParamenters("@UserId", objParam.UserId);
            _DP.addParamenters("@Email", objParam.Email);
            _DP.addParamenters("@PageIndex", objParam.PageIndex);
            _DP.addParamenters("@PageSize", objParam.PageSize);
            _DP.addParamenters("@ClassId", objParam.ClassId);

            DataSet ds = _DP.execSPGetDataSet("sp_NewsComment_getList");

            // A null dataset leaves objRetInfo as newly built, with no items added and no page
            // info set.
            if (ds != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    NewsCommentInfo objInfo = new NewsCommentInfo();

                    // Numeric columns go through int.Parse on their text, so a DBNull (empty text)
                    // throws FormatException.
                    objInfo.Id = int.Parse(dr["Id"].ToString());
                    objInfo.Title = dr["Title"].ToString();
                    objInfo.Url = dr["Url"].ToString();
                    objInfo.UserId = int.Parse(dr["UserId"].ToString());
                    objInfo.Email = dr["Email"].ToString();
                    objInfo.UserNickName = dr["UserNickName"].ToString();
                    objInfo.UserPhotoId = int.Parse(dr["UserPhotoId"].ToString());
                    objInfo.ContentId = int.Parse(dr["ContentId"].ToString());
                    objInfo.NewsTitle = dr["NewsTitle"].ToString();
                    objInfo.Content = dr["Content"].ToString();
                    objInfo.PostTime = Convert.ToDateTime(dr["PostTime"].ToString());

                    objRetInfo.Items.Add(objInfo);
                }

                // Paging comes from the first row of the second table. If that row is missing,
                // IndexOutOfRangeException is thrown.
                DataRow dr2 = ds.Tables[1].Rows[0];

                objRetInfo.PageInfo.PageIndex = int.Parse(dr2["PageIndex"].ToString());
                objRetInfo.PageInfo.PageSize = int.Parse(dr2["PageSize"].ToString());
                objRetInfo.PageInfo.TotalCount = int.Parse(dr2["TotalCount"].ToString());
                objRetInfo.PageInfo.TotalPage = int.Parse(dr2["TotalPage"].ToString());
            }

            // The dataset is disposed only after all values have been copied out into plain
            // objects.
            if (ds != null)
                ds.Dispose();

            return objRetInfo;
        }

        public bool Append(NewsCommentInfo objInfo)
        {
            _DP.addParamenters("@Title", objInfo.Title);
            _DP.addParamenters("@Url", objInfo.Url);
            _DP.addParamenters("@UserId", objInfo.UserId);
            _DP.addParamenters("@ContentId", objInfo.ContentId);
            _DP.addParamenters("@Content", objInfo.Content);

            // Only a scalar of exactly 1 gives true.
            if (_DP.execSPScalar("sp_NewsComment_append") == 1)
                return true;
            else
                return false;
        }

        public bool Delete(int Id)
        {
            _DP.addParamenters("@Id", Id);

            if (_DP.execSPScalar("sp_NewsComment_delete") == 1)
                return true;
            else
                return false;
        }
    
    }
}
