/*
 * Maps news categories and their subcategories to stored procedures run through one SqlDataport
 * field. List methods turn table rows into info objects, append methods return the procedure's new
 * id, rename methods report success only when the procedure returns exactly 1, and delete methods
 * pass the result through. GetClass returns the procedure's raw DataTable without mapping it.
 */
using System.Collections.Generic;

using System.Collections;
using System.Data;
using System.Data.SqlClient;

using sydania.Model;


namespace sydania.DataProviders
{
    /// <summary>
    /// "新闻分类"类相关数据操作，采用SqlDataport
    /// </summary>
    public class NewsClass : sydania.IDAL.INewsClass
    {
        /// <summary>
        /// Every method in this class runs its procedure through this single dataport.
        /// </summary>
        SqlDataport _DP = new SqlDataport();
         /// <summary>
        /// 返回新闻分类列表
        /// </summary>
        public IList<NewsClassInfo> GetClassList()
        {
            // The list is created before the query, so a null table still yields an empty list,
            // not null.
            IList<NewsClassInfo> list =new List<NewsClassInfo>() ;

            DataTable dt = _DP.execSPGetDataTable("sp_NewsClass_getList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    NewsClassInfo info = new NewsClassInfo();
                    // Values are parsed from their string form, so a NULL id or state throws
                    // FormatException.
                    info.Id = int.Parse(dr["id"].ToString());
                    info.Name = dr["name"].ToString();
                    info.State = int.Parse(dr["state"].ToString());
                    list.Add(info);
                }
            }
            
            return list;
        }
        /// <summary>
        /// 添加新闻分类
        /// </summary>
        /// <param name="Name">分类名称</param>
        /// <returns>生成的分类编号</returns>
        public int AppendClass(string Name)
        {
            _DP.addParamenters("@Name", Name);
            // The scalar from the procedure is returned directly as the new category id.
            return _DP.execSPScalar("sp_NewsClass_append");
        }
        /// <summary>
        /// 重命名一个分类
        /// </summary>
        /// <param name="Id">分类编号</param>
        /// <param name="Name">分类名称</param>
        /// <returns>成功返回True,否则False</returns>
        public bool RenameClass(int Id, string Name)
        {
            _DP.addParamenters("@Id", Id);
            _DP.addParamenters("@Name", Name);
            // Only a scalar of exactly 1 counts as success; 0, 2 or any other value gives false.
            if (_DP.execSPScalar("sp_NewsClass_rename") == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 删除新闻分类
        /// </summary>
        /// <param name="Id">分类编号</param>
        /// <returns>大于0成功,否则失败</returns>
        public int DeleteClass(int Id)
        {
            _DP.addParamenters("@Id", Id);
            // The procedure's scalar is returned without interpretation.
            return _DP.execSPScalar("sp_NewsClass_delete");
        }
        /// <summary>
        /// 查看子类列表
        /// </summary>
        /// <param name="ClassId">主类编号</param>
        public IList<NewsSubClassInfo> GetSubClassList(int ClassId)
        {
            IList<NewsSubClassInfo> list = new List<NewsSubClassInfo>();
            _DP.addParamenters("@ClassId", ClassId);
            // Rows are requested for the given parent category through @ClassId.
            DataTable dt = _DP.execSPGetDataTable("sp_NewsSubClass_getList");
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    NewsSubClassInfo info = new NewsSubClassInfo();
                    info.Id = int.Parse(dr["id"].ToString());
                    info.Name = dr["name"].ToString();
                    // The parent id is read from the classID column.
                    info.ClassId = int.Parse(dr["classID"].ToString());
                    info.State = int.Parse(dr["state"].ToString());
                    list.Add(info);
                }
            }

            return list;
        }
        /// <summary>
        /// 添加新闻子分类
        /// </summary>
        /// <param name="ClassId">主类编号</param>
        /// <param name="Name">分类名称</param>
        /// <returns>大于0成功否则失败，返回新分类编号</returns>
        public int AppendSubClass(int ClassId, string Name)
        {
            _DP.addParamenters("@ClassId", ClassId);
            _DP.addParamenters("@Name", Name);
            // The scalar result is returned unchanged.
            return _DP.execSPScalar("sp_NewsSubClass_append");
        }
        /// <summary>
        /// 重命名子分类
        /// </summary>
        /// <param name="Id">分类编号</param>
        /// <param name="Name">分类名称</param>
        /// <returns>成功返回True,否则False</returns>
        public bool RenameSubClass(int Id, string Name)
        {
            _DP.addParamenters("@Id", Id);
            _DP.addParamenters("@Name", Name);
            // As with category renames, only a result of 1 is success.
            if (_DP.execSPScalar("sp_NewsSubClass_rename") == 1)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 删除子分类
        /// </summary>
        /// <returns>大于0成功否则失败</returns>
        public int DeleteSubClass(int Id)
        {
            _DP.addParamenters("@Id", Id);
            return _DP.execSPScalar("sp_NewsSubClass_delete");
        }
        /// <summary>
        /// The row shape of the table is whatever sp_news_getClass returns; nothing here maps it
        /// into model objects.
        /// </summary>
        public DataTable GetClass(NewsInfo info)
        {
            // Category and subcategory ids are converted to strings before binding, while the news
            // id is passed as its own value.
            _DP.addParamenters("@classID", info.ClassId.ToString());
            _DP.addParamenters("@subClassID", info.SubClassId.ToString());
            _DP.addParamenters("@newsID", info.Id);
            return _DP.execSPGetDataTable("sp_news_getClass");
        }
    }
}
