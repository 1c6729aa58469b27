/*
 * Serves news listing, detail, create, update, delete and position changes through stored
 * procedures on one SqlDataport held by the instance. GetList sends filter and paging values, then
 * reads items from the first table of the returned DataSet and page totals from the second.
 * GetInfo maps one DataRow to a NewsInfo or returns null. Each write method treats a scalar of
 * exactly 1 as success and any other value as failure.
 */
using System;
using sydania.Model;
using sydania.IDAL;
using System.Data;

namespace sydania.DataProviders
{
    public class News:INews
    {
        /// <summary>
        /// Shared by all methods of an instance; each method adds the parameters for its own
        /// procedure just before executing it.
        /// </summary>
        private SqlDataport _DP = new SqlDataport();

        #region INews 成员

        public NewsListInfo GetList(NewsParamtersInfo objParam)
        {
            // Created up front, so a null DataSet still returns an empty list with default page
            // info.
            NewsListInfo objNewsListInfo= new NewsListInfo() ;
            //传递参数
            _DP.addParamenters("@ClassId", objParam.ClassId);
            _DP.addParamenters("@SubClassId", objParam.SubClassId);
            _DP.addParamenters("@Title",objParam.Title);
            _DP.addParamenters("@IsPost", objParam.IsPost);
            // The same NPosition value that SetNPositoin writes is sent here as a filter.
            _DP.addParamenters("@NPosition", objParam.NPosition);
            _DP.addParamenters("@PageIndex", objParam.PageIndex);
            _DP.addParamenters("@PageSize", objParam.PageSize);
 
             DataSet objDataSet = _DP.execSPGetDataSet("sp_News_getList");
            if (objDataSet != null)
             {
                 //获取列表数据
                 foreach (DataRow dr in objDataSet.Tables[0].Rows)
                 {
                     NewsInfo objInfo = new NewsInfo();
                     objInfo.Id = int.Parse(dr["Id"].ToString());
                     objInfo.Title = dr["Title"].ToString();
                     objInfo.TitleColor = dr["TitleColor"].ToString();
                     // PostTime goes through ToString and Convert.ToDateTime. A DBNull value
                     // becomes an empty string and throws FormatException.
                     objInfo.PostTime =Convert.ToDateTime( dr["PostTime"].ToString());
                     objInfo.NPosition = int.Parse(dr["NPosition"].ToString());
                     // Content is copied into list items too, not only into the detail view.
                     objInfo.Content = dr["content"].ToString();
                     objInfo.StyleName = dr["StyleName"].ToString();
                     objNewsListInfo.Items.Add(objInfo) ;
                 }

                 //获取分页数据
                 DataRow dp=objDataSet.Tables[1].Rows[0];
                 // Paging values come from the first row of Tables[1]; an empty second table makes
                 // Rows[0] throw.
                 objNewsListInfo.PageInfo.PageIndex=int.Parse(dp["PageIndex"].ToString());
                 objNewsListInfo.PageInfo.PageSize = int.Parse(dp["PageSize"].ToString());
                 objNewsListInfo.PageInfo.TotalCount = int.Parse(dp["TotalCount"].ToString());
                 objNewsListInfo.PageInfo.TotalPage = int.Parse(dp["TotalPage"].ToString());
             }

            // Disposal happens only after every value has been copied out of the set.
            if (objDataSet != null) objDataSet.Dispose();
            return objNewsListInfo;
        }

        public NewsInfo GetInfo(int Id)
        {
            _DP.addParamenters("@Id", Id);
            DataRow dr= _DP.execSPGetDataRow("sp_News_getInfo");
            // Compared with a list item, the detail adds class and subclass ids and names, URL,
            // label, author and IsPost.
            if (dr != null)
            {
                NewsInfo objInfo = new NewsInfo();
                objInfo.Id = int.Parse(dr["Id"].ToString());
                objInfo.ClassId = int.Parse(dr["ClassId"].ToString());
                objInfo.ClassName = dr["ClassName"].ToString();
                objInfo.SubClassId = int.Parse(dr["SubClassId"].ToString());
                objInfo.SubClassName = dr["SubClassName"].ToString();
                objInfo.Title = dr["Title"].ToString();
                objInfo.TitleColor = dr["TitleColor"].ToString();
                objInfo.Url = dr["Url"].ToString();
                objInfo.Label = dr["Label"].ToString();
                objInfo.UserId = int.Parse(dr["UserId"].ToString());
                objInfo.UserNickName = dr["UserNickName"].ToString();
                objInfo.NPosition = int.Parse(dr["NPosition"].ToString());
                objInfo.PostTime = Convert.ToDateTime(dr["PostTime"].ToString());
                objInfo.IsPost = int.Parse(dr["IsPost"].ToString());
                objInfo.Content = dr["Content"].ToString();
                objInfo.StyleName = dr["StyleName"].ToString();
                return objInfo;
            }
            else
            {
                return null;
            }
        }

        public bool Append(NewsInfo objInfo)
        {
            //传递参数
            _DP.addParamenters("@Title", objInfo.Title);
            _DP.addParamenters("@ClassId", objInfo.ClassId);
            _DP.addParamenters("@SubClassId",objInfo.SubClassId);
            _DP.addParamenters("@TitleColor",objInfo.TitleColor);
            _DP.addParamenters("@Label", objInfo.Label);
            _DP.addParamenters("@Content", objInfo.Content);
            _DP.addParamenters("@StyleName", objInfo.StyleName);
            // Append sends no Id, UserId, Url, NPosition or IsPost. The procedure gets only the
            // title, class, subclass, title colour, label, content and style.
            if (_DP.execSPScalar("sp_News_append") == 1)
                return true; 
            else 
                return false;
        }

        public bool Update(NewsInfo objInfo)
        {
            //传递参数
             _DP.addParamenters("@Id",objInfo.Id);
            _DP.addParamenters("@ClassId", objInfo.ClassId);
            _DP.addParamenters("@SubClassId",objInfo.SubClassId);
            _DP.addParamenters("@Title",objInfo.Title);
            _DP.addParamenters("@TitleColor",objInfo.TitleColor);
            _DP.addParamenters("@Label", objInfo.Label);
            _DP.addParamenters("@Content",objInfo.Content);
            _DP.addParamenters("@StyleName", objInfo.StyleName);
            // Sends the same fields as Append plus @Id, and like Append returns true only when the
            // scalar is 1.
            if (_DP.execSPScalar("sp_News_update")==1)
                return true; 
            else
                return  false;
        }

        public bool Delete(int Id)
        {
            _DP.addParamenters("@Id",Id);
            // A result of 0, or any value other than 1, yields false.
            if (_DP.execSPScalar("sp_News_delete")==1)
                return true; 
            else
                return  false;
        }

        /// <summary>
        /// Changes only the NPosition of the given item, and returns true only on a scalar of 1.
        /// </summary>
        public bool SetNPositoin(int Id, int NPosition)
        {
            _DP.addParamenters("@Id",Id);
            _DP.addParamenters("@NPosition",NPosition);
            if (_DP.execSPScalar("sp_News_setNPosition")==1)
                return true; 
            else                
                return  false;
        }
        #endregion      
    }

}
