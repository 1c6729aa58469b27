/*
 * Declares UserComplainList, a class with no fields, properties or methods.
 */
namespace sydania.Model
{
    public class UserComplainList
    {
    }
}
