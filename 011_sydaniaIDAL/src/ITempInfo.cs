using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for temporarily stored order data.
    /// </summary>
    public interface ITempInfo
    {
        int Add(TempInfo info);
        TempInfo GetInfo(TempInfo info);
        int updateState(TempInfo info);
    }
}
