using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for the order navigation restaurant search.
    /// </summary>
    public interface IOrderNavigation
    {
        sydania.Model.OrderNavigationRestList GetList(OrderNavigationRestParameters objParam);
    }
}
