using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for order submission.
    /// </summary>
    public interface IOrderSubmit
    {
        OrderSubmitResultInfo Submit(SubmitOrderDataInfo obj);
    }
}
