using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurants recommended by users.
    /// </summary>
    public interface IUserCommendRestaurant
    {
        UserCommendRestaurantlist GetList(UserCommendRestaurantPrams objprams);
        int AddRestaurant(UserCommendRestaurantinfo objinfo);
        int Auditing(UserCommendRestaurantinfo objinfo);
        UserCommendRestaurantinfo getinfo(int id);
    }
}
