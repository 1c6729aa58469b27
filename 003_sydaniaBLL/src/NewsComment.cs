/*
 * Reads, adds and deletes comments on news items through one INewsComment data object. Both list
 * helpers build a NewsCommentParams from plain arguments and call the same GetList on the data
 * layer, so paging behaviour lives there. GetTopList is the fixed first-page case and returns only
 * the items.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;

namespace sydania.BLL
{
    /// <summary>
    /// 资讯评论
    /// </summary>
    public class NewsComment
    {
        /// <summary>
        /// This is an instance field, so each NewsComment asks the factory for its own data object.
        /// </summary>
        private INewsComment _DAL = DataAccess.CreateNewsComment();
        /// <summary>
        /// 读取评论(前5个)
        /// </summary>
        /// <param name="ContentId">资讯ID</param>
        /// <returns></returns>
        public IList<NewsCommentInfo> GetTopList(int ContentId)
        {
            NewsCommentParams objParams = new NewsCommentParams();
            objParams.ContentId = ContentId;
            // This asks for page 1 with a page size of 5. For a news item with 12 comments, that
            // returns the first 5 in the data layer's order.
            objParams.PageIndex = 1;
            objParams.PageSize = 5;
            NewsCommentListInfo objList = _DAL.GetList(objParams);
            // Only Items is returned, so callers of this helper see none of the other data in
            // NewsCommentListInfo.
            return objList.Items;
        }
        /// <summary>
        /// 读取评论
        /// </summary>
        /// <param name="ContentId">资讯ID</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="PageSize">每页显示多少条记录</param>
        /// <returns></returns>
        public NewsCommentListInfo GetList(int ContentId, int PageIndex, int PageSize)
        {
            NewsCommentParams objParams = new NewsCommentParams();
            objParams.ContentId = ContentId;
            objParams.PageIndex = PageIndex;
            objParams.PageSize = PageSize;
            // PageIndex is passed as given. GetTopList uses 1 for the first page, so callers
            // should count pages the same way.
            return _DAL.GetList(objParams);
        }
        /// <summary>
        /// 读取评论
        /// </summary>
        /// <param name="objParamInfo">输入参数</param>
        /// <returns></returns>
        public NewsCommentListInfo GetList(NewsCommentParams objParamInfo)
        {
            return _DAL.GetList(objParamInfo);
        }
        /// <summary>
        /// 添加评论
        /// </summary>
        /// <param name="objInfo"></param>
        /// <returns></returns>
        public bool Append(NewsCommentInfo objInfo)
        {
            return _DAL.Append(objInfo);
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="Id">评论ID</param>
        /// <returns></returns>
        public bool Delete(int Id)
        {
            return _DAL.Delete(Id);
        }

    }
}
