/*
 * A memberless public class; its instances store nothing.
 */
namespace sydania.Model
{
    public class UserCommendAreaPram
    {
    }
}
