/*
 * Business-layer front for news items that forwards every call to an INews data-access object made
 * by DataAccess.CreateNews. Two helpers build fixed query parameters for short top lists and
 * return only the item list, while the other methods pass their arguments and results through
 * unchanged.
 */
using System.Data.SqlClient;
using System.Collections.Generic;
using sydania.Model;
using sydania.DALFactory;
using sydania.IDAL;

namespace sydania.BLL
{
    /// <summary>
    /// News 的摘要说明
    /// </summary>
    public class News
    {

        /// <summary>
        /// Created once per News instance, so all calls on the same object share it.
        /// </summary>
        private INews _DAL = DataAccess.CreateNews();
        /// <summary>
        /// Asks for page 1 with 5 items, IsPost 1 and a fixed class and sub-class, then keeps only
        /// Items from the result.
        /// </summary>
        public IList<NewsInfo> GetBulletinTopList()
        {
            NewsParamtersInfo objParam = new NewsParamtersInfo();
            objParam.ClassId = 1;
            objParam.SubClassId = 5;
            objParam.IsPost = 1;
            objParam.PageIndex = 1;
            objParam.PageSize = 5;
            NewsListInfo objCollData = _DAL.GetList(objParam);
            return objCollData.Items;
        }


        public IList<NewsInfo> GetHealthTopList()
        {
            NewsParamtersInfo objParam = new NewsParamtersInfo();
            objParam.ClassId = 6;
            objParam.SubClassId = 13;
            objParam.IsPost = 1;
            objParam.PageIndex = 1;
            objParam.PageSize = 5;
            NewsListInfo objCollData = _DAL.GetList(objParam);
            return objCollData.Items;
        }

        /// <summary>
        /// Unlike GetList, keeps only Items, so anything else the returned list object carries is
        /// dropped.
        /// </summary>
        public IList<NewsInfo> GetTopList(NewsParamtersInfo objParma)
        {
            NewsListInfo objCollData = _DAL.GetList(objParma);
            return objCollData.Items;
        }

        public NewsListInfo GetList(NewsParamtersInfo objParam)
        {
            return _DAL.GetList(objParam);
        }

        public NewsInfo GetInfo(int Id)
        {
            return _DAL.GetInfo(Id);
        }

        public bool Append(NewsInfo objInfo)
        {
            return _DAL.Append(objInfo);
        }

        public bool Update(NewsInfo objInfo)
        {
            return _DAL.Update(objInfo);
        }

        public bool Delete(int Id)
        {
            return _DAL.Delete(Id);
        }

        public bool SetNPositoin(int Id, int NPosition)
        {
            return _DAL.SetNPositoin(Id, NPosition);
        }
    }
}
