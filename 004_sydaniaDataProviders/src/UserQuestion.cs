/*
 * Data access for user questions: question classes, topics and their content replies. Each method
 * adds its values to one SqlDataport kept per instance and calls a stored procedure. Write methods
 * return the procedure's int scalar. Read methods turn the returned DataTable or DataSet into
 * model objects. RowToUserQuestionTopicInfo is shared by the topic list and the single-topic read.
 * The topic-list and content reads each expect two result tables: topic rows first, then a paging
 * row or the replies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sydania.IDAL;
using sydania.Utility;
using sydania.Model;
using System.Collections;

namespace sydania.DataProviders
{
    public class UserQuestion : IUserQuestion
    {
        #region IUserQuestion 成员
        SqlDataport dp = new SqlDataport();
        /// <summary>
        /// Sends the id, name and public flag, and returns the scalar.
        /// </summary>
        public int UserQuestionClassAdd(UserQuestionClassInfo uClass)
        {
            dp.addParamenters("@id", uClass.Id);
            dp.addParamenters("@name", uClass.Name);
            dp.addParamenters("@isPublic", uClass.IsPublic);
            return dp.execSPScalar("sp_UserQuestionClass_Add");
        }

        /// <summary>
        /// Only the id and the public flag are sent.
        /// </summary>
        public int UserQuestionClassPublic(UserQuestionClassInfo uClass)
        {
            dp.addParamenters("@id", uClass.Id);
            dp.addParamenters("@isPublic", uClass.IsPublic);
            return dp.execSPScalar("sp_UserQuestionClass_Public");
        }

        public int UserQuestionClassDelete(UserQuestionClassInfo uClass)
        {
            dp.addParamenters("@id", uClass.Id);
            return dp.execSPScalar("sp_UserQuestionClass_Delete");
        }

        /// <summary>
        /// Filters by id, public flag and deleted flag and returns the raw table.
        /// UserQuestionClassGetList runs the same procedure and maps its rows.
        /// </summary>
        public DataTable UserQuestionClassGet(UserQuestionClassInfo uClass)
        {
            dp.addParamenters("@id", uClass.Id);
            dp.addParamenters("@isPublic", uClass.IsPublic);
            dp.addParamenters("@isDelete", uClass.IsDelete);
            return dp.execSPGetDataTable("sp_UserQuestionClass_get");
        }

        /// <summary>
        /// Maps each row to a UserQuestionClassInfo in row order. A null table yields an empty
        /// list, not null. A DBNull in any integer column makes Convert.ToInt32 throw.
        /// </summary>
        public IList<UserQuestionClassInfo> UserQuestionClassGetList(UserQuestionClassInfo uClass)
        {
            dp.addParamenters("@id", uClass.Id);
            dp.addParamenters("@isPublic", uClass.IsPublic);
            dp.addParamenters("@isDelete", uClass.IsDelete);
            DataTable dt = dp.execSPGetDataTable("sp_UserQuestionClass_get");
            IList<UserQuestionClassInfo> classes = new List<UserQuestionClassInfo>();
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    UserQuestionClassInfo temp = new UserQuestionClassInfo();
                    temp.Id = Convert.ToInt32(dt.Rows[i]["id"]);
                    temp.Name = dt.Rows[i]["name"].ToString();
                    temp.Position = Convert.ToInt32(dt.Rows[i]["position"]);
                    temp.IsPublic = Convert.ToInt32(dt.Rows[i]["isPublic"]);
                    temp.IsDelete = Convert.ToInt32(dt.Rows[i]["isDelete"]);
                    classes.Add(temp);
                }
            }
            return classes;
        }


        /// <summary>
        /// Shared mapper for topic rows. The row must carry every column read here, including the
        /// joined nickName, className and adminNickName columns. Its integer columns must not be
        /// DBNull.
        /// </summary>
        private UserQuestionTopicInfo RowToUserQuestionTopicInfo(DataRow dr)
        {
            UserQuestionTopicInfo uTopic = new UserQuestionTopicInfo();
            uTopic.Id = Convert.ToInt32(dr["id"]);
            uTopic.Title = dr["title"].ToString();
            uTopic.UserId = Convert.ToInt32(dr["userID"]);
            uTopic.ClassId = Convert.ToInt32(dr["classID"]);
            uTopic.PostTime = dr["postTime"].ToString();
            uTopic.UpdateTime = dr["updateTime"].ToString();
            uTopic.State = Convert.ToInt32(dr["state"]);
            uTopic.IsPublic = Convert.ToInt32(dr["isPublic"]);
            uTopic.IsDelete = Convert.ToInt32(dr["isDelete"]);
            uTopic.Remark = dr["remark"].ToString();
            uTopic.NickName = dr["nickName"].ToString();
            uTopic.ClassName = dr["className"].ToString();
            uTopic.AdminId = Convert.ToInt32(dr["adminID"]);
            uTopic.AdminNickName = dr["adminNickName"].ToString();
            return uTopic;
        }

        /// <summary>
        /// Sends the topic and class filters plus pageIndex and pageSize. The first table holds the
        /// page's topics and the second holds the paging figures.
        /// </summary>
        public UserQuestionTopicInfoList UserQuestionTopicGetList(UserQuestionTopicInfo info)
        {
            dp.addParamenters("@Id", info.Id);
            dp.addParamenters("@title", info.Title);
            dp.addParamenters("@userID", info.UserId);
            dp.addParamenters("@ClassId", info.ClassId);
            dp.addParamenters("@State", info.State);
            dp.addParamenters("@IsPublic", info.IsPublic);
            dp.addParamenters("@IsDelete", info.IsDelete);
            dp.addParamenters("@classIsDelete", info.ClassIsDelete);
            dp.addParamenters("@classIsPublic", info.ClassIsPublic);
            dp.addParamenters("@pageIndex", info.PageIndex);
            dp.addParamenters("@pageSize", info.PageSize);
            DataSet userQuestionTopicDataSet = dp.execSPGetDataSet("[sp_UserQuestionTopic_getList]");
            UserQuestionTopicInfoList userQuestionTopicList = new UserQuestionTopicInfoList();
            if (userQuestionTopicDataSet != null)
            {
                foreach (DataRow dr in userQuestionTopicDataSet.Tables[0].Rows)
                {
                    UserQuestionTopicInfo uTopic = RowToUserQuestionTopicInfo(dr);
                    userQuestionTopicList.List.Add(uTopic);
                }
                if (userQuestionTopicDataSet.Tables[1] != null)
                {
                    // Only the first row of the second table is read, so the procedure must return
                    // at least one row there.
                    DataRow pageDr = userQuestionTopicDataSet.Tables[1].Rows[0];
                    userQuestionTopicList.ListPageInfo.PageIndex = Convert.ToInt32(pageDr["pageIndex"]);
                    userQuestionTopicList.ListPageInfo.PageSize = Convert.ToInt32(pageDr["pageSize"]);
                    userQuestionTopicList.ListPageInfo.TotalPage = Convert.ToInt32(pageDr["totalPage"]);
                    userQuestionTopicList.ListPageInfo.TotalCount = Convert.ToInt32(pageDr["totalCount"]);
                }
            }
            
            // A null DataSet leaves an empty list with default paging values.
            return userQuestionTopicList;
        }

        /// <summary>
        /// Creates a topic from its title, class, content and user, and returns the scalar.
        /// </summary>
        public int UserQuestionTopicAdd(UserQuestionTopicInfo info)
        {
            dp.addParamenters("@Title", info.Title);
            dp.addParamenters("@classID", info.ClassId);
            dp.addParamenters("@content", info.Content);
            dp.addParamenters("@userID", info.UserId);
            return dp.execSPScalar("[sp_UserQuestionTopic_add]");
        }

        public int UserQuestionContentAdd(UserQuestionContentInfo info)
        {
            dp.addParamenters("@topicID", info.TopicId);
            // The reply's own id is sent as @contentID, next to the topic id.
            dp.addParamenters("@contentID", info.Id);
            dp.addParamenters("@content", info.Content);
            dp.addParamenters("@userID", info.UserID);
            dp.addParamenters("@SourceId", info.SourceId);
            dp.addParamenters("@AdminId", info.AdminId);

            return dp.execSPScalar("[sp_UserQuestionContent_add]");
        }

        /// <summary>
        /// The first table supplies the topic header from its first row, when there is one. The
        /// second table supplies the replies in row order. Only id, topic, source, text, post time
        /// and admin nickname are mapped for each reply.
        /// </summary>
        public UserQuestionContentList UserQuestionContentGet(UserQuestionTopicInfo info)
        {
            dp.addParamenters("@topicID", info.Id);
            dp.addParamenters("@userID", info.UserId);
            dp.addParamenters("@State", info.State);
            dp.addParamenters("@IsPublic", info.IsPublic);
            dp.addParamenters("@IsDelete", info.IsDelete);
            dp.addParamenters("@classIsDelete", info.ClassIsDelete);
            dp.addParamenters("@classIsPublic", info.ClassIsPublic);
            DataSet contentDataSet = dp.execSPGetDataSet("[sp_UserQuestionContent_get]");
            UserQuestionContentList contentList = new UserQuestionContentList();
            if (contentDataSet != null)
            {
                if (contentDataSet.Tables[0] != null)
                {
                    if(contentDataSet.Tables[0].Rows.Count>0)
                        contentList.TopicInfo = RowToUserQuestionTopicInfo(contentDataSet.Tables[0].Rows[0]);
                }
                if (contentDataSet.Tables[1] != null)
                {
                    foreach (DataRow dr in contentDataSet.Tables[1].Rows)
                    {
                        UserQuestionContentInfo uContent = new UserQuestionContentInfo();
                        uContent.Id = Convert.ToInt32(dr["id"]);
                        uContent.TopicId = Convert.ToInt32(dr["TopicId"]);
                        uContent.SourceId = Convert.ToInt32(dr["SourceId"]);
                        uContent.Content = dr["Content"].ToString();
                        uContent.PostTime = dr["PostTime"].ToString();
                        uContent.AdminNickName = dr["adminNickName"].ToString();
                        contentList.ContentList.Add(uContent);
                    }
                }
            }
            return contentList;
        }

        /// <summary>
        /// Sends the acting admin id and a remark along with the topic id.
        /// </summary>
        public int UserQuestionDelete(UserQuestionTopicInfo info)
        {
            dp.addParamenters("@id", info.Id);
            dp.addParamenters("@adminID", info.AdminId);
            dp.addParamenters("@remark", info.Remark);
            return dp.execSPScalar("sp_UserQuestionTopic_Delete");
        }

        /// <summary>
        /// Sends the topic id, the public flag and the acting admin id.
        /// </summary>
        public int UserQuestionPublic(UserQuestionTopicInfo info)
        {
            dp.addParamenters("@id", info.Id);
            dp.addParamenters("@isPublic", info.IsPublic);
            dp.addParamenters("@adminID", info.AdminId);
            return dp.execSPScalar("sp_UserQuestionTopic_isPublic");
        }

        /// <summary>
        /// Sends the topic id and the new class id, and returns the scalar.
        /// </summary>
        public int UserQuestionTopicUpdateClass(UserQuestionTopicInfo info)
        {
            dp.addParamenters("@id", info.Id);
            dp.addParamenters("@classId", info.ClassId);
            return dp.execSPScalar("sp_UserQuestionTopicUpdateClass");
        }
        #endregion
    }
}
