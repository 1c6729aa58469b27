using System.Data;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for gift classes.
    /// </summary>
    public interface IGiftClass
    {
        int AddGiftClass(string name, int id);
        int DelGift(int id);
        DataTable GetClass(int id);
    }
}
