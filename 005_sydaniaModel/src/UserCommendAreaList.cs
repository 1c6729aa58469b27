/*
 * Declares a public class with no members, so it holds no data.
 */
namespace sydania.Model
{
    public class UserCommendAreaList
    {
    }
}
