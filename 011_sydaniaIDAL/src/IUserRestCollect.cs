/*
 * Declares collected-restaurant data access: append, a parameter-driven list, reading one by id,
 * and update.
 */
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for collected restaurants.
    /// </summary>
    public interface IUserRestCollect
    {
        bool Append(sydania.Model.UserRestCollectInfo objInfo);
        sydania.Model.UserRestCollectListInfo GetList(sydania.Model.UserRestCollectParamsInfo objParams);
        sydania.Model.UserRestCollectInfo GetInfo(int Id);
        bool Update(sydania.Model.UserRestCollectInfo objInfo);
    }
}
