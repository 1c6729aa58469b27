/*
 * Keeps a user's favourite restaurants through the data layer and a short browsing history in a
 * cookie. Favourites are read through a new DataProviders instance per call but added through the
 * static factory-created dal. History exists in two parallel forms, a List<RestInfo> and a
 * two-column DataTable, each with its own add and get method and both stored by Global under the
 * same cookie key. Each add method reads the stored history, appends the restaurant if it is new
 * and there is room for it, and writes the history back.
 */
using System;
using System.Data;

using System.Collections.Generic;
using sydania.DataProviders;

using System.Collections;

using sydania.IDAL;

using sydania.DALFactory;

using sydania.Model;

using sydania.Utility;


namespace sydania.BLL
{
    /// <summary>
    /// 收藏餐厅与浏览历史
    /// </summary>
    public class UserFaculty
    {
        private static readonly IUserFaculty dal = DataAccess.CreateUserFaculty();

        /// <summary>
        /// Cookie name shared by both history forms, so the list and table versions read and write
        /// the same entry with different types.
        /// </summary>
        private const string key = "restInfo";

        /// <summary>
        /// 获取某个用户收藏的餐厅列表
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <returns>IList</returns>
        public IList<RestInfo> getUserFavorite(string userID)
        {
            sydania.DataProviders.UserFaculty p = new sydania.DataProviders.UserFaculty();
            return p.getUserFavorite(userID);
        }

        /// <summary>
        /// 将搜索的结果添加到用户收藏餐厅列表
        /// </summary>
        /// <param name="restId">餐厅Id</param>
        /// <param name="userId">用户Id</param>
        /// <returns>-1失败， else成功</returns>
        public int RestToFavorite(int restId, int userId)
        {
            return dal.RestToFavorite(restId, userId); 
        }

        /*=========================浏览历史==========================*/

        /// <summary>
        /// 保存最新餐厅的浏览历史List<T>纪录到Cookie中
        /// 时间: 2007.1.16
        /// </summary>
        /// <param name="restInfo">所浏览的餐厅对象</param>
        public void addNewAccessing(RestInfo restInfo)
        {
            List<RestInfo> restList = Global.getHttpCookieObject<List<RestInfo>>(key);//先获得其cookie对象

            // With no stored list, starts one holding just this restaurant; this path also falls
            // through to the final save below.
            if (restList == null)
            {
                restList = new List<RestInfo>();
                restList.Add(restInfo);
                Global.setHttpCookieObject<List<RestInfo>>(restList, key);
            }
            else
              if (restList.Count == 10)
                  return;
              else
              {
                  // A list already at 10 is left as it is, so later restaurants are never added.
                  // Otherwise the loop returns on a matching RestId and appends only on reaching
                  // the last entry; an empty non-null list skips the loop and is saved unchanged.
                  // E.g. ids 4,7 plus 9 gives 4,7,9, while 4,7 plus 7 returns at once.
                  for (int i = 0; i < restList.Count; i++)
                  {
                      if (restList[i].RestId == restInfo.RestId)
                          return;
                      if (i + 1 == restList.Count)
                          restList.Add(restInfo);
                  }
              }
            Global.setHttpCookieObject<List<RestInfo>>(restList, key);
        }

        /// <summary>
        /// 保存最新餐厅的浏览历史List<T>纪录到Cookie中
        /// 时间: 2011-7-25
        /// </summary>
        /// <param name="restInfo">所浏览的餐厅对象</param>
        public void addNewAccessings(RestInfo restInfo)
        {
            // Same rules as addNewAccessing, but the history is a table with an Int32 id and a
            // String name column.
            DataTable restInfos = Global.getHttpCookieObject<DataTable>(key);//先获得其cookie对象

            if (restInfos == null)
            {
                restInfos = new DataTable();
                restInfos.Columns.Add("id", System.Type.GetType("System.Int32"));
                restInfos.Columns.Add("name", System.Type.GetType("System.String"));
                DataRow dr = restInfos.NewRow();
                dr["id"] = restInfo.RestId;
                dr["name"] = restInfo.Name;
                restInfos.Rows.Add(dr);
                Global.setHttpCookieObject<DataTable>(restInfos, key);
            }
            else
              if (restInfos.Rows.Count == 10)
                  return;
              else
              {
                  // Stops at 10 rows, returns on a matching id and adds a row only at the last
                  // index; the table is saved only when the loop runs to its end.
                  for (int i = 0; i < restInfos.Rows.Count; i++)
                  {
                      if (Convert.ToInt32(restInfos.Rows[i]["id"]) == restInfo.RestId)
                          return;
                      if (i + 1 == restInfos.Rows.Count)
                      {
                          DataRow dr = restInfos.NewRow();
                          dr["id"] = restInfo.RestId;
                          dr["name"] = restInfo.Name;
                          restInfos.Rows.Add(dr);
                      }
                  }
                  Global.setHttpCookieObject<DataTable>(restInfos, key);
              }


        }

        /// <summary>
        /// 获取存储在cookies中的浏览历史
        /// 时间: 2007.1.16
        /// </summary>
        public List<RestInfo> getNewAccessing()
        {
            List<RestInfo> restList = Global.getHttpCookieObject<List<RestInfo>>(key);
            return restList;
        }

        /// <summary>
        /// 获取存储在cookies中的浏览历史
        /// 时间: 2011-7-25
        /// </summary>
        public DataTable getNewAccessings()
        {
            return Global.getHttpCookieObject<DataTable>(key);
        }

    }
}
