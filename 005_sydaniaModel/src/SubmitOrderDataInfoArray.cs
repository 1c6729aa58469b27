/*
 * Declares SubmitOrderDataInfoArray as a public class with no members.
 */
namespace sydania.Model
{
    public class SubmitOrderDataInfoArray
    {
    }
}
