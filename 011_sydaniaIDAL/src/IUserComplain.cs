/*
 * Declares complaint data access: a filtered list, add, a state and track-log update by id, a
 * single read, and an IsCp check keyed by order id.
 */
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for user complaints.
    /// </summary>
    public interface IUserComplain
    {
        UserComplainList getList(UserComplainInfo objpram);
        int AddComplain(UserComplainInfo objinfo);
        int UpComplain(int id, int state, string TrackLog);
        UserComplainInfo getInfo(int id);
        int IsCp(int orderid);
    }
}
