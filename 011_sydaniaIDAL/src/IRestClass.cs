using System.Data;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for restaurant classes.
    /// </summary>
    public interface IRestClass
    {
        DataTable GetTable();
    }
}
