/*
 * Declares restaurant bulletin data access: add, reading one as a DataRow or an info object, a
 * paged read with string start and end dates, delete, state and content updates, bulletin class
 * links, and bulletins for recommended restaurants.
 */
using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurant bulletins.
    /// </summary>
    public interface IRestBulletin
    {
        int Add(RestBulletinInfo restBullet);
        DataRow Get(RestBulletinInfo restBullet);
        DataTableData Get(RestBulletinInfo restBulletin, int pageSize, int page, string startDate, string endDate);
        RestBulletinInfo GetInfo(int restBulletinId);
        int Delete(RestBulletinInfo restBullet);
        int UpdateState(RestBulletinInfo restBullet);
        int UpdateBulletinInfo(RestBulletinInfo restBullet);
        DataTable RestBulletinClassGet(RestBulletinInfo info);
        /// <summary>
        /// Class add and delete take the whole RestBulletinInfo instead of separate ids.
        /// </summary>
        int RestBulletinClassDelete(RestBulletinInfo info);
        int RestBulletinClassAdd(RestBulletinInfo info);
        DataTable RestBulletinGetRestCommend(CommendRestParamters info);
        DataTable GetRestBulletinByRestId(int restId);
    }
}
