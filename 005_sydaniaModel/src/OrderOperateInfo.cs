/*
 * Declares an empty class with no fields, properties or methods.
 */
namespace sydania.Model
{
    public class OrderOperateInfo
    {
    }
}
