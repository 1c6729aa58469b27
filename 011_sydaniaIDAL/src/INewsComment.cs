using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for news comments.
    /// </summary>
    public interface INewsComment
    {
        NewsCommentListInfo GetList(NewsCommentParams objParam);
        bool Append(NewsCommentInfo objInfo);
        bool Delete(int Id);
    }
}
