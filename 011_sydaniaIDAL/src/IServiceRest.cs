using System.Data;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for leisure service shops.
    /// </summary>
    public interface IServiceRest
    {
        System.Data.DataSet GetServiceDt(int userid);
        DataTable GetRestList(int userid,int num);
    }
}
