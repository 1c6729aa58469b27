using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using sydania.DALFactory;
using sydania.Model;
using sydania.IDAL;

namespace sydania.BLL
{
    public class NewsClass
    {
        /// <summary>
        /// One data-access instance per NewsClass object.
        /// </summary>
        private INewsClass _DAL = DataAccess.CreateNewsClass();

        #region 资讯类别管理
        /// <summary>
        /// 读取资讯类别
        /// </summary>
        /// <returns>字段(ID,Name)</returns>
        public IList<NewsClassInfo> GetClassList()
        {
            return _DAL.GetClassList();
        }
        /// <summary>
        /// 增加资讯类别
        /// </summary>
        /// <param name="Name">类别名称</param>
        /// <returns>类别ID</returns>
        public int AppendClass(string Name)
        {
            return _DAL.AppendClass(Name);
        }
        /// <summary>
        /// 修改资讯类别名称
        /// </summary>
        /// <param name="Id">类别ID</param>
        /// <param name="Name">类别名称</param>
        /// <returns></returns>
        public bool RenameClass(int Id, string Name)
        {
            return _DAL.RenameClass(Id, Name);
        }
        /// <summary>
        /// 删除资讯类别(如果该类别已有资讯,则不能删除)
        /// </summary>
        /// <param name="Id">类别ID</param>
        /// <returns>0:成功 1:该类别有资讯,不能删除</returns>
        public int DeleteClass(int Id)
        {
            // Returns 1 without deleting when the class still has news, so check the result
            // instead of assuming success.
            return _DAL.DeleteClass(Id);
        }
        #endregion

        #region 子类别管理
        /// <summary>
        /// 读取ClassId下的所有子类别
        /// </summary>
        /// <param name="ClassId">类别ID</param>
        /// <returns></returns>
        public IList<NewsSubClassInfo> GetSubClassList(int ClassId)
        {
            return _DAL.GetSubClassList(ClassId);
        }
        /// <summary>
        /// 增加子类别
        /// </summary>
        /// <param name="ClassId">父类别ID</param>
        /// <param name="Name">子类别名称</param>
        /// <returns></returns>
        public int AppendSubClass(int ClassId, string Name)
        {
            return _DAL.AppendSubClass(ClassId, Name);
        }
        /// <summary>
        /// 修改子类别名称
        /// </summary>
        /// <param name="Id">子类别ID</param>
        /// <param name="Name">类别名称</param>
        /// <returns></returns>
        public bool RenameSubClass(int Id, string Name)
        {
            return _DAL.RenameSubClass(Id, Name);
        }
        /// <summary>
        /// 删除资讯类别(如果该类别已有资讯,则不能删除)
        /// </summary>
        /// <param name="Id">类别ID</param>
        /// <returns>0:成功 1:该类别有资讯,不能删除</returns>
        public int DeleteSubClass(int Id)
        {
            // Returns 0 on success and 1 when the sub-class still has news.
            return _DAL.DeleteSubClass(Id);
        }
        #endregion

        public DataTable GetClass(NewsInfo info)
        {
            return _DAL.GetClass(info);
        }
    }
}
