/*
 * Exposes three SOAP web methods keyed by an email address. One appends chat text through the chat
 * business object. The other two first resolve the email to a user id, then read today's orders or
 * record a hasten request for an order. Both user-based methods treat a missing user, or an id of
 * 0, as unknown and return before any Order call is made.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using sydania.BLL.Msn;
using sydania.BLL;
using sydania.Model;
using Chat = sydania.BLL.Msn.Chat;

[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class Msn : System.Web.Services.WebService
{
    public Msn()
    {
    }
    [WebMethod]
    public void AppendChatLog(string Email, string Content)
    {
        Chat chatObj = new Chat();
        chatObj.AppendMsnChatInfo(Email, Content);
    }

    [WebMethod]
    public DataSet GetTodayOrderList(string Email)
    {
        User userObj = new User();
        UserSimpleInfo userInfo = userObj.GetUserSimpleInfoByEmail(Email);
        Order orderObj = new Order();
        int UserId = 0;
        if (userInfo != null)
            UserId = userInfo.Id;
        if (UserId == 0)
            return null;
        // Today's date is passed as both range bounds, so only the current day is queried; the
        // other literal arguments are passed as they stand.
        return orderObj.GetGeneralListDataSet(0, 0, UserId, 1, 0, "", DateTime.Today, DateTime.Today, 1, -1);
    }

    [WebMethod]
    public string AppendHastenOrderInfo(string Email, int OrderId)
    {
        Order orderObj = new Order();
        User userObj = new User();
        UserSimpleInfo userInfo = userObj.GetUserSimpleInfoByEmail(Email);
        int UserId = 0;
        if (userInfo != null)
            UserId = userInfo.Id;
        if (UserId == 0)
            return "用户不存在";
        string ErrMsg = string.Empty;
        // ErrMsg is filled by the callee through ref, so the caller gets "1" on success or that
        // message on failure.
        bool Result = orderObj.AppendHastenOrder(OrderId, UserId, "", ref ErrMsg);
        if (Result)
            return "1";
        else
            return ErrMsg;

    }
}
