/*
 * An empty class: it declares no members, so instances carry no data.
 */
namespace sydania.Model
{
    public class GiftClassInfo
    {
    }
}
