using System.Data;
using sydania.Model;
namespace sydania.IDAL
{
    /// <summary>
    /// Data access for online service messages.
    /// </summary>
    public interface IOnlineService
    {
        DataTable OnlineServiceMsgAdd(OnlineServiceMsgInfo info);
        DataTable OnlineServiceMsgGet(OnlineServiceMsgInfo info);
        int OnlineServiceMsgGetAmount(OnlineServiceMsgInfo info);
    }
}
