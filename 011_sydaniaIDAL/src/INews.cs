/*
 * Declares news data access: a list driven by a parameter object, a single read by id, append,
 * update, delete, and setting an item's position value.
 */
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for news.
    /// </summary>
    public interface INews
    {
        NewsListInfo GetList(NewsParamtersInfo objParam);
        NewsInfo GetInfo(int Id);
        bool Append(NewsInfo objInfo);
        bool Update(NewsInfo objInfo);
        bool Delete(int Id);
        bool SetNPositoin(int Id, int NPosition);
    }
}
