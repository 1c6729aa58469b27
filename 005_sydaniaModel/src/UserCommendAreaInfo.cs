/*
 * An empty public class in sydania.Model; its instances carry no state.
 */
namespace sydania.Model
{
    public class UserCommendAreaInfo
    {
    }
}
