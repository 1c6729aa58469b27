/*
 * Declares an empty public class with no members.
 */
namespace sydania.BLL
{
   public class myRegion
    {
    }
}
