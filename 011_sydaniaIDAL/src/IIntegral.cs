/*
 * Declares member-point data access: a user's point totals, paged point details, the registration
 * point value, moving points from one user to another, and setting a point value for restaurants
 * passed as one ID string.
 */
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for member points.
    /// </summary>
    public interface IIntegral
    {
        IntegralInfo GetIntegralAll(int UserId);
        DataTableData GetIntegralDetailPageData(IntegralDetailInfo integralDetailInfo, int pageSize, int currentPage);
        int GetRegIntegral();
        bool MoveIntegral(int SourceUserId, int TargetUserId, int MoveIntegral, int integralClass, SystemLog sl);
        bool RestIntegralScale(string restIDs, long integral);
    }
}
