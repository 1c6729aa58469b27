/*
 * Declares data access for areas recommended by users: a parameter-driven list, append, auditing,
 * and reading one record or a total row from an info object.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for areas recommended by users.
    /// </summary>
    public interface IUserCommendArea
    {
        UserCommendAreaList GetUserCommendArea(UserCommendAreaPram param);
        int UserCommendAreaAppend(UserCommendAreaInfo info);
        int UserCommendAreaAuiting(UserCommendAreaInfo info);
        DataRow GetUserCommendInfo(UserCommendAreaInfo info);
        DataRow GetUserCommendTotal(UserCommendAreaInfo info);
    }
}
