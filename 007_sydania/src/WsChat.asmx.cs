/*
 * Serves a chat, order and friend-list service over ASMX SOAP, where every reply is a plain
 * string. Login checks email and password, creates a GUID session code, and returns the user's
 * profile, managed Rest entries and a news list as XML. Most other web methods first check UserId
 * and SessionCode with ValidateUserInfo and answer "$0" if that fails. They then call a business
 * object and return "1", an XML document under a root element, or "$" plus a message. Free text
 * travels as Base64 in both directions, and order methods use IsUserRest to confirm the order's
 * Rest belongs to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Security.Cryptography;
using sydania.Model;
using sydania.BLL;
using sydania.Utility;

/// <summary>
///WsChat 的摘要说明
/// </summary>
[WebService(Namespace = "http://shop.example/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class WsChat : System.Web.Services.WebService
{
    /// <summary>
    /// The business objects are fields of each WsChat instance and are shared by its methods. No
    /// method assigns a field, so between calls the client's UserId and SessionCode are the only
    /// link between requests.
    /// </summary>
    UserManageWSR objUserManage = new UserManageWSR();
    mySecurity ms = new mySecurity();
    Chat objChat = new Chat();
    Rest objRest = new Rest();
    Order objOrder = new Order();
    News objNews = new News();
    Friend objFriend = new Friend();
    /// <summary>
    /// Prefix that marks an error reply. Most successful replies are "1" or an XML document, so a
    /// client can branch on the first character. A plain "$0" means the session check failed.
    /// </summary>
    string ErrorTag = "$";
    public WsChat()
    {
    }


    /// <summary>
    /// Turns text into Base64 for XML attributes. Every text field sent to the client goes through
    /// this method, and Base64Decode reverses it for text the client sends.
    /// </summary>
    private string Base64Encode(string Content) 
    {
        // ASCIIEncoding.Default is the static Encoding.Default inherited from Encoding, not an
        // ASCII encoder, so text is converted with the process's default encoding and the client
        // must use the same one. For example, "abc" becomes the bytes 61 62 63 and then "YWJj".
        Byte[] bytes = System.Text.ASCIIEncoding.Default.GetBytes(Content);
        return Convert.ToBase64String(bytes);
    }

    private string Base64Decode(string Content)
    {
        // Convert.FromBase64String throws FormatException on input that is not valid Base64. A
        // malformed Sign, Content, Name or CustomName therefore ends the call with an exception
        // instead of a "$" reply.
        Byte[] bytes = Convert.FromBase64String(Content);
        return System.Text.ASCIIEncoding.Default.GetString(bytes);
    }

    /// <summary>
    /// Turns the login check into a user id where 0 means failure. A -1 from userLogin becomes 0,
    /// any other result is returned unchanged, and Login treats only 0 as a rejection.
    /// </summary>
    private int GetUserId(string Email, string Password) 
    {
        UserInfo userinfo = new UserInfo();
        userinfo.UserName = Email;
        // The password is lowercased before going through ms.md5, so "Secret" and "secret" produce
        // the same value for userLogin.
        userinfo.Password = ms.md5(Password.ToLower());
        int _userid = objUserManage.userLogin(userinfo);
        if (_userid == -1)
        {
            return 0;
        }
        return _userid;
    }


    /// <summary>
    /// Session check used by the web methods. The user must have a record from UserGetInfo, and the
    /// supplied code must equal that record's SessionCode. A missing record returns false before
    /// any comparison.
    /// </summary>
    private bool ValidateUserInfo(int UserId, string SessionCode)
    {
       ChatUserInfo info = objChat.UserGetInfo(UserId);
       if (info == null)
       {
           return false;
       }
       // The empty-string test means an empty argument never passes, even when the stored code is
       // also empty.
       if (info.SessionCode != SessionCode || SessionCode == string.Empty ) 
       {
           return false ;
       }
       return true ;
    }

    /// <summary>
    /// Ownership test for orders. It returns true only when RestId is among the Rest entries that
    /// GetListByManager returns for this user, and a null list counts as none. The list is fetched
    /// again on every call, so OrderGetListForPrint queries it once per order.
    /// </summary>
    private bool IsUserRest(int UserId, int RestId)
    {
        IList<RestInfo> RestList = objRest.GetListByManager(UserId);
        if (RestList == null) return false;
        foreach (RestInfo item in RestList)
        {
            // The first match returns at once, so duplicate entries in the list make no
            // difference.
            if (item.RestId == RestId) return true;
        }
        return false;
    }

    /// <summary>
    /// 登陆
    /// </summary>
    /// <param name="Email"></param>
    /// <param name="Password"></param>
    /// <returns></returns>
    [WebMethod]
    public string Login( string Email, string Password, string Ver)
    {
        // A 0 from GetUserId means the email and password did not match. The call returns before
        // any state is changed.
        int UserId = GetUserId(Email, Password);
        if (UserId == 0) return ErrorTag + "登陆信息验证失败！";

        ChatUserInfo info = objChat.UserGetInfo(UserId);
        if (info == null) return ErrorTag + "用户信息获取失败！";
        // A new GUID string becomes this login's session code. It is passed to UserUpdateState
        // with state 1 (Logout uses 0) and returned in the UserInfo element, so the client can
        // send it with later calls.
        Guid g;
        g = Guid.NewGuid();
        string SessionCode = g.ToString();
        // If the state update fails, the client gets an error and never receives the GUID just
        // created.
        if (!objChat.UserUpdateState(UserId, 1, SessionCode)) return ErrorTag + "更新用户状态失败！";

        // Reply layout: root holds UserInfo, then RestList with one Item per managed Rest, then
        // NewsList. Text values are Base64, while ids, Sex and PhotoId are plain numbers.
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);
        //String UserInfo
        XmlElement BaseInfo = xmlDoc.CreateElement("UserInfo");
        BaseInfo.SetAttribute("UserId", info.UserId.ToString());
        BaseInfo.SetAttribute("Sign", Base64Encode(info.Sign));
        BaseInfo.SetAttribute("Email", Base64Encode(info.Email));
        BaseInfo.SetAttribute("Sex", info.Sex.ToString());
        BaseInfo.SetAttribute("NickName", Base64Encode(info.NickName));
        BaseInfo.SetAttribute("PhotoId", info.PhotoId.ToString());
        BaseInfo.SetAttribute("SessionCode", SessionCode);
        RootEl.AppendChild(BaseInfo);

        // This is the same list IsUserRest checks. While it stays unchanged, these Ids are the
        // RestId values the order methods accept for this user.
        IList<RestInfo> RestList = objRest.GetListByManager(UserId);
        BaseInfo = xmlDoc.CreateElement("RestList");
        foreach (RestInfo item in RestList)
        {
            XmlElement el =  xmlDoc.CreateElement("Item");
            el.SetAttribute("Id", item.RestId.ToString());
            el.SetAttribute("Name" , Base64Encode(item.Name));
            BaseInfo.AppendChild(el);
        }
        RootEl.AppendChild(BaseInfo);

        // Requests page 1 with page size 10 for ClassId 0 and SubClassId 21. NewsGetList also
        // fixes IsPost at 1.
        NewsListInfo newslist = NewsGetList(0, 21, 1, 10);
        BaseInfo = xmlDoc.CreateElement("NewsList");
        foreach (NewsInfo newsItem in newslist.Items) 
        {
            XmlElement el = xmlDoc.CreateElement("Item");
            el.SetAttribute("Id", newsItem.Id.ToString());
            el.SetAttribute("Title", Base64Encode(newsItem.Title));
            // PostTime uses an explicit year-month-day hour:minute:second pattern. The order
            // methods instead format times with plain ToString(), which follows the server's
            // current culture.
            el.SetAttribute("PostTime", newsItem.PostTime.ToString("yyyy-MM-dd HH:mm:ss"));
            BaseInfo.AppendChild(el);
        }
        RootEl.AppendChild(BaseInfo);

        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 更新用户状态
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="State"></param>
    /// <returns></returns>
    [WebMethod]
    public string UserUpdateState(int UserId, string SessionCode , int State)
    {
        // After the session check, the same code is passed on to objChat.UserUpdateState together
        // with State. State is forwarded without any range check.
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        if (objChat.UserUpdateState(UserId, State, SessionCode))
        {
            return "1";
        }
        return ErrorTag + "更新失败！";
    }

    /// <summary>
    /// 退出登陆
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    [WebMethod]
    public void Logout(int UserId, string SessionCode) 
    {
        // Logout repeats the ValidateUserInfo test inline but returns nothing. An unknown user, a
        // wrong or empty code, or a failed update all end silently, and only a matching code leads
        // to state 0.
        ChatUserInfo info = objChat.UserGetInfo(UserId);
        if (info != null)
        {
            if (SessionCode == info.SessionCode && SessionCode != string.Empty)
            {
                objChat.UserUpdateState(UserId, 0, SessionCode);
            }
        }
    }

    /// <summary>
    /// 修改签名
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="Sign"></param>
    /// <returns></returns>
    [WebMethod]
    public string UserUpdateSign(int UserId, string SessionCode, string Sign) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";

        // Sign arrives as Base64 and is decoded before UserUpdateSign. This mirrors the
        // Base64Encode applied to Sign in the Login reply.
        if (objChat.UserUpdateSign(UserId, Base64Decode(Sign)))
        {
            return "1";
        }
        return ErrorTag + "更新失败！";
    }

    /// <summary>
    /// 获取新闻或者广告
    /// </summary>
    /// <param name="ClassId"></param>
    /// <param name="SubClassId"></param>
    /// <param name="PageIndex"></param>
    /// <param name="PageSize"></param>
    /// <returns></returns>
    private NewsListInfo NewsGetList(int ClassId, int SubClassId, int PageIndex, int PageSize)
    {
        // IsPost is always 1. The other four arguments are copied unchanged, so any limits on
        // paging come from objNews.GetList.
        NewsParamtersInfo Params = new NewsParamtersInfo();
        Params.IsPost = 1;
        Params.ClassId = ClassId;
        Params.SubClassId = SubClassId;
        Params.PageIndex = PageIndex;
        Params.PageSize = PageSize;
        return objNews.GetList(Params);
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="ToUserId"></param>
    /// <param name="RestId"></param>
    /// <param name="Content"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string MessageAppend(int UserId, int ToUserId, int RestId, string Content, string SessionCode) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";

        // FromUserId is taken from the UserId that passed the session check, not from a separate
        // argument. Content is decoded from Base64 before the message is stored.
        ChatMessageInfo info = new ChatMessageInfo();
        info.FromUserId = UserId;
        info.ToUserId = ToUserId;
        info.RestId = RestId;
        info.Content = Base64Decode(Content);
        // The reply is ChatMessageAdd's return value as text, without the "$" prefix used for
        // errors elsewhere.
        return objChat.ChatMessageAdd(info).ToString() ;
    }

    /// <summary>
    /// 获取新消息统计
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string MessageGetNewStatInfo(int UserId, string SessionCode)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // The columns read below (RestId, RestName, FromUserId, FromUserEmail, FromUserNickName,
        // Amount) must exist in the returned table. If one is missing, the DataRow indexer throws.
        DataTable dt = objChat.ChatMessageGetStatInfo(UserId);
        if (dt == null) return ErrorTag + "获取数据失败！";
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);

        for (int i = 0; i < dt.Rows.Count ; i++) 
        {
            DataRow dr = dt.Rows[i];
            XmlElement el = xmlDoc.CreateElement("Item");
            // Id is the row's position in this reply (0, 1, 2, …), not a stored id, so it can
            // differ between calls.
            el.SetAttribute("Id", i.ToString());
            el.SetAttribute("RestId", dr["RestId"].ToString());
            el.SetAttribute("RestName", Base64Encode(dr["RestName"].ToString()));
            el.SetAttribute("FromUserId", dr["FromUserId"].ToString());
            el.SetAttribute("FromUserEmail", Base64Encode(dr["FromUserEmail"].ToString()));
            el.SetAttribute("FromUserNickName", Base64Encode(dr["FromUserNickName"].ToString()));
            el.SetAttribute("Amount", dr["Amount"].ToString());
            RootEl.AppendChild(el);
        }
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 获取最新消息
    /// </summary>
    /// <param name="RestId"></param>
    /// <param name="UserId"></param>
    /// <param name="FromUserId"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string MessageGetNewList(int RestId, int UserId, int FromUserId, string SessionCode)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0"; 
        // Selects messages to the session user from FromUserId in RestId with State 0.
        // MessageGetHistory asks for State 1 instead.
        ChatMessageInfo info = new ChatMessageInfo();
        info.RestId = RestId;
        info.FromUserId = FromUserId;
        info.ToUserId = UserId;
        info.State = 0;
        DataTable dt = objChat.ChatMessageGet(info);
        if (dt == null) return ErrorTag + "数据获取失败！";

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);

        // Rows are read from last to first, so a table holding A, B, C is sent as C, B, A. The
        // source columns FromEmail and FromNickName are renamed FromUserEmail and FromUserNickName
        // in the output.
        for (int i = dt.Rows.Count - 1; i >= 0; i--) 
        {
            DataRow dr = dt.Rows[i];
            XmlElement el = xmlDoc.CreateElement("Item");
            el.SetAttribute("FromUserId", dr["FromUserId"].ToString());
            el.SetAttribute("FromUserEmail", Base64Encode(dr["FromEmail"].ToString()));
            el.SetAttribute("FromUserNickName", Base64Encode(dr["FromNickName"].ToString()));
            el.SetAttribute("Content", Base64Encode(dr["Content"].ToString()));
            el.SetAttribute("LogTime", dr["LogTime"].ToString()); 
            RootEl.AppendChild(el);
        }
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 获取聊天历史记录
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="ChatUserId"></param>
    /// <param name="PageIndex"></param>
    /// <param name="PageSize"></param>
    /// <returns></returns>
    [WebMethod]
    public string MessageGetHistory(int UserId, string SessionCode, int ChatUserId, int PageIndex, int PageSize)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // The session user goes in FromUserId and ChatUserId in ToUserId. IsGetHistory 1 and State
        // 1 request the stored history rather than new messages.
        ChatMessageInfo info = new ChatMessageInfo();
        info.FromUserId = UserId;
        info.ToUserId = ChatUserId;
        info.IsGetHistory = 1;
        info.State = 1;
        // Non-positive paging values fall back to defaults. PageIndex 0 with PageSize -5 becomes
        // page 1 of size 10, while PageIndex 3 with PageSize 20 passes through unchanged.
        info.PageIndex = PageIndex > 0 ? PageIndex : 1;
        info.PageSize = PageSize > 0 ? PageSize : 10;
        sydania.Model.DataTableData dtd = objChat.ChatMessageGetPage(info);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        // The PageCount attribute carries dtd.RecordCount. If Data is null, the root is returned
        // with only this attribute and no Items.
        RootEl.SetAttribute("PageCount", dtd.RecordCount.ToString());
        xmlDoc.AppendChild(RootEl);
        if (dtd.Data != null)
        {
            foreach (DataRow dr in dtd.Data.Rows)
            {
                XmlElement el = xmlDoc.CreateElement("Item");
                el.SetAttribute("FromUserId", dr["FromUserId"].ToString());
                // An empty nickname falls back to the account's user name, for both sender and
                // receiver, so every Item has a non-empty name source.
                if (dr["FromNickName"].ToString() == string.Empty)
                    el.SetAttribute("FromUserNickName", Base64Encode(dr["FromUserName"].ToString()));
                else
                    el.SetAttribute("FromUserNickName", Base64Encode(dr["FromNickName"].ToString()));
                el.SetAttribute("ToUserId", dr["ToUserId"].ToString());
                if (dr["ToNickName"].ToString() == string.Empty)
                    el.SetAttribute("ToUserNickName", Base64Encode(dr["ToUserName"].ToString()));
                else
                    el.SetAttribute("ToUserNickName", Base64Encode(dr["ToNickName"].ToString()));
                el.SetAttribute("Content", Base64Encode(dr["Content"].ToString()));
                el.SetAttribute("LogTime", dr["LogTime"].ToString());

                RootEl.AppendChild(el);
            }
        }
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 获取订单
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="State"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string OrderGetTodayList(int UserId, int State, string SessionCode)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";

        // Both delivery bounds are the current moment and PageSize is -1. GetGeneralList decides
        // how to read these values. The same info object is reused for the second query further
        // down, with only State changed.
        GeneralOrderParamsInfo info = new GeneralOrderParamsInfo();
        info.RestUserId = UserId;
        info.BeginDeliverDate = DateTime.Now;
        info.EndDeliverDate = DateTime.Now;
        info.State = State;
        info.PageIndex = 1;
        info.PageSize = -1;

        // Header counters: NewCount covers state 0 with today as both bounds, and ReserveCount
        // covers state 0 from tomorrow with a null end bound.
        int NewCount = objOrder.GetCountByState(UserId, 0, DateTime.Today, DateTime.Today);
        int ReserveCount = objOrder.GetCountByState(UserId, 0, DateTime.Today.AddDays(1), null);
        OrderInfo orderinfo = objOrder.GetGeneralList(info);
        // A null list returns an error, even though both counts have already been queried.
        if (orderinfo == null) return ErrorTag + "获取订单数据失败！";
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        RootEl.SetAttribute("NewCount", NewCount.ToString());
        RootEl.SetAttribute("ReserveCount", ReserveCount.ToString());
        xmlDoc.AppendChild(RootEl);
        for (int i = 0; i < orderinfo.GeneralOrderInfos.Count; i++)
        {
            GeneralOrderInfo item = orderinfo.GeneralOrderInfos[i];
            XmlElement el = xmlDoc.CreateElement("Item");
            el.SetAttribute("Id",item.OrderId.ToString());
            el.SetAttribute("UserId", item.UserId.ToString());
            el.SetAttribute("RestId", item.RestId.ToString());
            el.SetAttribute("Name", Base64Encode( item.Name));
            el.SetAttribute("DateTime", item.DateTime.ToString());
            el.SetAttribute("DeliverDate", item.DeliverDate.ToString());
            // F2 always prints two decimals, so 12.5 becomes "12.50", using the current culture's
            // decimal separator.
            el.SetAttribute("Total", item.Total.ToString("F2"));
            RootEl.AppendChild(el);
        }

        // Second pass with State 1: an order counts toward TodayReserveCount when the day of its
        // DateTime is earlier than the day of its DeliverDate. For example, day N with delivery on
        // day N+1 counts, but both on day N does not. A null result leaves the count at 0.
        int TodayReserveCount = 0;
        info.State = 1;
        orderinfo = objOrder.GetGeneralList(info);
        if (orderinfo != null)
        {
            for (int i = 0; i < orderinfo.GeneralOrderInfos.Count; i++)
            {
                GeneralOrderInfo item = orderinfo.GeneralOrderInfos[i];
                if (item.DateTime.Date < item.DeliverDate.Date) TodayReserveCount++;
            }
        }
        // This attribute is set after the Items are appended. XML attribute order carries no
        // meaning, so the root still holds all three counters.
        RootEl.SetAttribute("TodayReserveCount", TodayReserveCount.ToString());
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 获取订单列表
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="RestId"></param>
    /// <param name="BeginDeliverDateStr"></param>
    /// <param name="EndDeliverDateStr"></param>
    /// <param name="OrderId"></param>
    /// <param name="CustomerName"></param>
    /// <param name="State"></param>
    /// <param name="PageIndex"></param>
    /// <param name="PageSize"></param>
    /// <returns></returns>
    [WebMethod]
    public string OrderGetList(int UserId, string SessionCode, int RestId, string BeginDeliverDateStr, string EndDeliverDateStr, int OrderId, string CustomerName , int State , int PageIndex , int PageSize)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";

        // RestId, OrderId, CustomerName, State and paging come straight from the client. Only
        // RestUserId is fixed to the session user.
        GeneralOrderParamsInfo info = new GeneralOrderParamsInfo();
        info.RestUserId = UserId;
        info.RestId = RestId;
        info.OrderId = OrderId;
        // CustomerName must always be valid Base64. An empty string decodes to an empty string.
        info.CustomerName = Base64Decode(CustomerName);
        info.State = State;
        info.PageIndex = PageIndex;
        info.PageSize = PageSize;


        // An empty date string leaves that bound unset. A non-empty one must parse with
        // DateTime.TryParse under the server's current culture, otherwise the "$" message says
        // which bound was invalid.
        if (BeginDeliverDateStr != string.Empty)
        {
            DateTime d;
            if (!DateTime.TryParse(BeginDeliverDateStr, out d))
            {
                return ErrorTag + "起始时间无效！";
            }
            info.BeginDeliverDate = d;
        }

        if (EndDeliverDateStr != string.Empty)
        {
            DateTime d;
            if (!DateTime.TryParse(EndDeliverDateStr, out d))
            {
                return ErrorTag + "截止时间无效！";
            }
            info.EndDeliverDate = d;
        }

        OrderInfo orderinfo = objOrder.GetGeneralList(info);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        // The root attributes copy the paging figures from GeneralOrderPageInfo and the totals
        // from GeneralOrderSumInfo, so they arrive in the same reply as the Items.
        RootEl.SetAttribute("TotalPage", orderinfo.GeneralOrderPageInfo.TotalPage.ToString());
        RootEl.SetAttribute("TotalCount", orderinfo.GeneralOrderPageInfo.TotalCount.ToString());
        RootEl.SetAttribute("PageIndex", orderinfo.GeneralOrderPageInfo.PageIndex.ToString());
        RootEl.SetAttribute("PageSize", orderinfo.GeneralOrderPageInfo.PageSize.ToString());
        RootEl.SetAttribute("TotalOrderAmount", orderinfo.GeneralOrderSumInfo.TotalOrderAmount.ToString());
        RootEl.SetAttribute("TotalOrderCount", orderinfo.GeneralOrderSumInfo.TotalOrderCount.ToString());
        
        xmlDoc.AppendChild(RootEl);

        foreach (GeneralOrderInfo item in orderinfo.GeneralOrderInfos ) 
        {
            XmlElement el = xmlDoc.CreateElement("Item");
            el.SetAttribute("OrderId", item.OrderId.ToString());
            el.SetAttribute("RestName", Base64Encode(item.RestName));
            el.SetAttribute("DateTime", item.DateTime.ToString());
            el.SetAttribute("DeliverDate", item.DeliverDate.ToString());
            // CustomerName in the reply comes from item.Name, the same field OrderGetTodayList
            // sends under the attribute Name.
            el.SetAttribute("CustomerName", Base64Encode(item.Name));
            RootEl.AppendChild(el);
        }
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// Collects print data for several orders in one reply. OrderIdList holds ids separated by '|',
    /// such as "12|15|20", and each accepted order becomes an Item with its menu lines nested as
    /// Menu children.
    /// </summary>
    [WebMethod]
    public string OrderGetListForPrint(int UserId, string SessionCode, string OrderIdList)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // Split keeps empty parts, so "12||15" or a trailing '|' gives an empty entry. int.Parse
        // then throws and the whole call fails instead of returning a "$" message.
        string[] orderidarr = OrderIdList.Split('|');
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));

        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);

        for (int i = 0; i < orderidarr.Length; i++ )
        {
            // Each id costs several lookups: the order itself, the Rest list inside IsUserRest,
            // and one detail query.
            int OrderId = int.Parse(orderidarr[i]);
            GeneralOrderInfo orderinfo = objOrder.GetGeneralOrderInfo(OrderId);
            // Ids with no order, or orders whose RestId the user does not manage, are skipped
            // without a message. The reply can therefore hold fewer Items than ids sent, and a
            // repeated id produces one Item per occurrence.
            if (orderinfo != null && IsUserRest(UserId, orderinfo.RestId))
            {
                XmlElement el = xmlDoc.CreateElement("Item");
                el.SetAttribute("OrderId", orderinfo.OrderId.ToString());
                el.SetAttribute("Total", orderinfo.Total.ToString("F2"));
                el.SetAttribute("Name", Base64Encode(orderinfo.Name));
                el.SetAttribute("Phone", Base64Encode(orderinfo.Phone));
                el.SetAttribute("Address", Base64Encode(orderinfo.Address));
                el.SetAttribute("DateTime", orderinfo.DateTime.ToString());
                el.SetAttribute("DeliverDate", orderinfo.DeliverDate.ToString());
                // OrderType 1 reads its lines from GetCommonOrderInfo. Every other type is treated
                // as a suite order and read from GetSuiteMenuOrderInfo. A null detail record
                // leaves the Item without Menu children.
                if (orderinfo.OrderType == 1)
                {
                    //点餐
                    CommonOrderInfo cinfo = objOrder.GetCommonOrderInfo(orderinfo.OrderId);
                    if (cinfo != null)
                    {
                        foreach (CommonOrderDetailInfo item in cinfo.DetailInfos)
                        {
                            XmlElement el_a = xmlDoc.CreateElement("Menu");
                            el_a.SetAttribute("MenuId", item.MenuId.ToString());
                            el_a.SetAttribute("MenuName", Base64Encode(item.MenuName));
                            el_a.SetAttribute("Amount", item.Amount.ToString());
                            el_a.SetAttribute("Price", item.Price.ToString("F2"));
                            el_a.SetAttribute("MenuSum", item.MenuSum.ToString("F2"));
                            el.AppendChild(el_a);
                        }
                    }
                }
                else
                {
                    //套餐
                    SuiteMenuOrderInfo sinfo = objOrder.GetSuiteMenuOrderInfo(orderinfo.OrderId);
                    if (sinfo != null)
                    {
                        foreach (SuiteMenuOrderDetailInfo item in sinfo.DetailInfos)
                        {
                            XmlElement el_a = xmlDoc.CreateElement("Menu");
                            el_a.SetAttribute("MenuId", item.MenuId.ToString());
                            // Suite lines put the content in brackets after the name, so name "A"
                            // and content "B" give "A(B)" before Base64. Price and MenuSum use
                            // plain ToString here, not F2 as in the common branch.
                            el_a.SetAttribute("MenuName", Base64Encode(item.MenuName + "(" + item.MenuContent + ")"));
                            el_a.SetAttribute("Amount", item.Amount.ToString());
                            el_a.SetAttribute("Price", item.Price.ToString());
                            el_a.SetAttribute("MenuSum", item.MenuSum.ToString());
                            el.AppendChild(el_a);
                        }
                    }
                }
                RootEl.AppendChild(el);
            }
        }
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 获取订单信息
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="OrderId"></param>
    /// <returns></returns>
    [WebMethod]
    public string OrderGetInfo(int UserId, string SessionCode, int OrderId) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // A missing order and an order for a Rest the user does not manage get the same message.
        GeneralOrderInfo orderinfo = objOrder.GetGeneralOrderInfo(OrderId);
        if (orderinfo == null || !IsUserRest(UserId, orderinfo.RestId)) return ErrorTag + "订单无效！";
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        // The order's own fields go on the root as attributes, and its menu lines become Item
        // children. In the list methods, by contrast, each order is an Item.
        RootEl.SetAttribute("Id", orderinfo.OrderId.ToString());
        RootEl.SetAttribute("UserId", orderinfo.UserId.ToString()); 
        RootEl.SetAttribute("RestId", orderinfo.RestId.ToString());
        RootEl.SetAttribute("RestName", Base64Encode(orderinfo.RestName));
        RootEl.SetAttribute("OrderContent", Base64Encode(orderinfo.OrderContent));
        RootEl.SetAttribute("Total", orderinfo.Total.ToString("F2"));
        RootEl.SetAttribute("Name", Base64Encode(orderinfo.Name));
        RootEl.SetAttribute("Phone", Base64Encode(orderinfo.Phone));
        RootEl.SetAttribute("Address", Base64Encode(orderinfo.Address));
        RootEl.SetAttribute("DateTime", orderinfo.DateTime.ToString());
        RootEl.SetAttribute("DeliverDate", orderinfo.DeliverDate.ToString());
        RootEl.SetAttribute("Note", Base64Encode(orderinfo.Note));
        RootEl.SetAttribute("State", orderinfo.State.ToString());


        xmlDoc.AppendChild(RootEl);

        // This uses the same OrderType split as OrderGetListForPrint. A null detail record returns
        // the root with no Items rather than an error.
        if (orderinfo.OrderType == 1)
        {
            CommonOrderInfo coinfo = objOrder.GetCommonOrderInfo(orderinfo.OrderId);
            if (coinfo != null)
            {
                foreach (CommonOrderDetailInfo item in coinfo.DetailInfos)
                {
                    XmlElement el = xmlDoc.CreateElement("Item");
                    el.SetAttribute("MenuId", item.MenuId.ToString());
                    el.SetAttribute("MenuName", Base64Encode(item.MenuName));
                    el.SetAttribute("Amount", item.Amount.ToString());
                    el.SetAttribute("Price", item.Price.ToString("F2"));
                    el.SetAttribute("MenuSum", item.MenuSum.ToString("F2"));
                    RootEl.AppendChild(el);
                }
            }
        }
        else
        {
            SuiteMenuOrderInfo soinfo = objOrder.GetSuiteMenuOrderInfo(orderinfo.OrderId);
            if (soinfo != null)
            {
                foreach (SuiteMenuOrderDetailInfo item in soinfo.DetailInfos)
                {
                    XmlElement el = xmlDoc.CreateElement("Item");
                    el.SetAttribute("MenuId", item.MenuId.ToString());
                    el.SetAttribute("MenuName", Base64Encode( item.MenuName + "(" + item.MenuContent + ")"));
                    el.SetAttribute("Amount", item.Amount.ToString());
                    el.SetAttribute("Price", item.Price.ToString());
                    el.SetAttribute("MenuSum", item.MenuSum.ToString());
                    RootEl.AppendChild(el);
                }
            }
        }

        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 修改订单状态
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="OrderId"></param>
    /// <param name="State"></param>
    /// <returns></returns>
    [WebMethod]
    public string UpdateOrderState(int UserId, string SessionCode, int OrderId, int State) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";

        GeneralOrderInfo orderinfo = objOrder.GetGeneralOrderInfo(OrderId);
        if (orderinfo == null || !IsUserRest(UserId, orderinfo.RestId)) return ErrorTag + "订单信息无效！";
        // Only orders in state 0 can change. States 1, -1 and -2 each get their own message, and
        // any other value gets a generic one. The new State itself is not range-checked here.
        if (orderinfo.State != 0)
        {
            if(orderinfo.State == 1) return ErrorTag + "此订单已被处理完成！";
            if(orderinfo.State == -1) return ErrorTag + "此订单已被处理为作废！";
            if(orderinfo.State == -2) return ErrorTag + "此订单已被处理为虚假！";
            return ErrorTag + "此订单状态不正确！";
        }
        // The update goes to the method that matches OrderType, following the same split used when
        // reading details. A false result from either falls through to the shared failure reply.
        if (orderinfo.OrderType == 1)
        {
            if (objOrder.UpdateCommonOrderState(OrderId, State))
            {
                return "1";
            }
        }
        else
        {
            if (objOrder.UpdateSuiteMenuOrderState(OrderId, State))
            {
                return "1";
            }
        }
        return ErrorTag + "更新失败！";
    }


    /// <summary>
    /// 获取最新订单催促
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string HastenOrderGetFirstInfo(int UserId, string SessionCode)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // Returns only the single record GetFirstHastenOrderInfo picks for this user. If there is
        // none, the reply is an empty root, not an error.
        HastenOrderInfo item = objOrder.GetFirstHastenOrderInfo(UserId);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);
        if (item != null)
        {
            XmlElement el = xmlDoc.CreateElement("Item");
            el.SetAttribute("Id", item.Id.ToString());
            el.SetAttribute("OrderId", item.OrderId.ToString());
            el.SetAttribute("RestId", item.RestId.ToString());
            el.SetAttribute("RestName", Base64Encode(item.RestName));
            el.SetAttribute("UserId", item.UserId.ToString());
            el.SetAttribute("PostTime", item.PostTime.ToString());
            RootEl.AppendChild(el);
        }
        return xmlDoc.OuterXml;
    }

    /// <summary>
    /// 更新催促订单回复
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="HastenOrderId"></param>
    /// <param name="Sign"></param>
    /// <returns></returns>
    [WebMethod]
    public string HastenOrderUpdateReply(int UserId, string SessionCode,int HastenOrderId, int Sign)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // A reply is accepted only for the record that is currently first for this user. Clients
        // must therefore answer records one at a time, in the order HastenOrderGetFirstInfo
        // returns them. Any other id gets the generic failure message.
        HastenOrderInfo first = objOrder.GetFirstHastenOrderInfo(UserId);
        if (first == null || first.Id != HastenOrderId) return ErrorTag + "更新失败！";
        if (objOrder.UpdateHastenOrderReply(HastenOrderId, Sign))
        {
            return "1";
        }
        return ErrorTag + "更新失败！";
    }


    /// <summary>
    /// 获取最近聊天的人
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string LastChatUserGetList(int UserId, string SessionCode) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // Limit is 10 here and 20 in GetFriendInfo. Email and NickName are sent as plain text
        // here, while GetFriendInfo Base64-encodes the same columns, so the two replies need
        // different handling.
        ChatMessageInfo info = new ChatMessageInfo();
        info.UserID = UserId;
        info.Limit = 10;
        // If the Data table is null, the reply is an empty root.
        DataTable dt = objChat.GetLastUser(info).Data;

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);
        if (dt != null)
        {
            foreach (DataRow dr in dt.Rows)
            {
                XmlElement el = xmlDoc.CreateElement("Item");
                el.SetAttribute("UserId", dr["UserId"].ToString());
                el.SetAttribute("DateTime", dr["Date_Time"].ToString());
                el.SetAttribute("Email", dr["Email"].ToString());
                el.SetAttribute("NickName", dr["NickName"].ToString());
                RootEl.AppendChild(el);
            }
        }
        return xmlDoc.OuterXml;
    }



    /// <summary>
    /// 添加好友分组
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="Name"></param>
    /// <returns></returns>
    [WebMethod]
    public string FriendClassAppend(int UserId, string SessionCode, string Name) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // The group name is Base64 on the wire and is decoded before ClassAppend. Any refusal by
        // ClassAppend becomes the generic add failure.
        Name = Base64Decode(Name);
        if (objFriend.ClassAppend(UserId, Name))
        {
            return "1";
        }
        return ErrorTag + "添加失败！";
    }

    /// <summary>
    /// 重命名某个分组
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="ClassId"></param>
    /// <param name="Name"></param>
    [WebMethod]
    public string FriendClassRename(int UserId, string SessionCode, int ClassId, string Name) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        Name = Base64Decode(Name);
        if (objFriend.ClassRename(UserId, ClassId, Name))
        {
            return "1";
        }
        return ErrorTag + "更新失败！";
    }
    
    /// <summary>
    /// 删除某个分组。只有为空分组才可被删除。
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="ClassId"></param>
    /// <returns></returns>
    [WebMethod]
    public string FriendClassDelete(int UserId, string SessionCode, int ClassId) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // No emptiness test is made here. If ClassDelete returns false for any reason, the reply
        // is the generic delete failure.
        if (objFriend.ClassDelete(UserId, ClassId))
        {
            return "1";
        }
        return ErrorTag + "删除失败！";
    }


    /// <summary>
    /// 添加一个好友
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="ClassId"></param>
    /// <param name="FriendUserId"></param>
    /// <param name="CustomName"></param>
    /// <returns></returns>
    [WebMethod]
    public string FriendItemAppend(int UserId, string SessionCode, int ClassId, int FriendUserId, string CustomName) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // CustomName is decoded from Base64 inline. A false result from ItemAppend, for any
        // reason, becomes the generic add failure.
        if (objFriend.ItemAppend(UserId, ClassId, FriendUserId, Base64Decode(CustomName)))
        {
            return "1";
        }
        return ErrorTag + "添加失败！";
    }

    /// <summary>
    /// 重新命名好友备注名
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="FriendUserId"></param>
    /// <param name="CustomName"></param>
    /// <returns></returns>
    [WebMethod]
    public string FriendItemUpdateCustomName(int UserId, string SessionCode, int FriendUserId, string CustomName) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        if (objFriend.ItemUpdateCustomName(UserId, FriendUserId, Base64Decode(CustomName)))
        {
            return "1";
        }
        return ErrorTag + "更新失败！";
    }
    

    /// <summary>
    /// 删除某个好友
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="FriendUserId"></param>
    [WebMethod]
    public string FriendItemDelete(int UserId, string SessionCode, int FriendUserId) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        if (objFriend.ItemDelete(UserId, FriendUserId))
        {
            return "1";
        }
        return ErrorTag + "删除失败！";
    }


    /// <summary>
    /// 某个好友转移到其它分组下
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <param name="FriendUserId"></param>
    /// <param name="TargetClassId"></param>
    /// <returns></returns>
    [WebMethod]
    public string FriendItemChangeClass(int UserId, string SessionCode, int FriendUserId, int TargetClassId) 
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        // FriendUserId and TargetClassId are passed unchanged. A false result from ItemChangeClass
        // is reported as the transfer failure.
        if (objFriend.ItemChangeClass(UserId, FriendUserId, TargetClassId))
        {
            return "1";
        }
        return ErrorTag + "转移失败！";
    }


    /// <summary>
    /// 获取好友信息
    /// </summary>
    /// <param name="UserId"></param>
    /// <param name="SessionCode"></param>
    /// <returns></returns>
    [WebMethod]
    public string GetFriendInfo(int UserId, string SessionCode)
    {
        if (!ValidateUserInfo(UserId, SessionCode)) return ErrorTag + "0";
        FriendInfo info = objFriend.GetInfo(UserId);
        if (info == null) return ErrorTag + "获取好友信息失败！";

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", ""));
        XmlElement RootEl = xmlDoc.CreateElement("root");
        xmlDoc.AppendChild(RootEl);

        // The reply has three sections that are built separately and attached at the end in the
        // order Class, List, LastUser.
        XmlElement CalssEl = xmlDoc.CreateElement("Class");
        // A fixed group with Id 0 and the name 默认分组 is always listed first, ahead of the groups
        // returned in info.Class.
        XmlElement ClassItemEl = xmlDoc.CreateElement("Item");
        ClassItemEl.SetAttribute("Id", "0");
        ClassItemEl.SetAttribute("Name", Base64Encode("默认分组"));
        CalssEl.AppendChild(ClassItemEl);
        foreach (FriendClassInfo item in info.Class)
        {
            ClassItemEl = xmlDoc.CreateElement("Item");
            ClassItemEl.SetAttribute("Id", item.Id.ToString());
            ClassItemEl.SetAttribute("Name", Base64Encode( item.Name));
            CalssEl.AppendChild(ClassItemEl);
        }
        

        XmlElement ListEl = xmlDoc.CreateElement("List");
        foreach (FriendItemInfo item in info.Items)
        {
            ClassItemEl = xmlDoc.CreateElement("Item");
            ClassItemEl.SetAttribute("Id", item.Id.ToString());
            ClassItemEl.SetAttribute("ClassId", item.ClassId.ToString());
            ClassItemEl.SetAttribute("ClassName", Base64Encode(item.ClassName));
            ClassItemEl.SetAttribute("FriendUserId", item.FriendUserId.ToString());
            ClassItemEl.SetAttribute("FriendUserEmail", Base64Encode(item.FriendUserEmail));
            ClassItemEl.SetAttribute("FriendUserNickName", Base64Encode(item.FriendUserNickName));
            ClassItemEl.SetAttribute("CustomName", Base64Encode(item.CustomName));
            ListEl.AppendChild(ClassItemEl);
        }

        // Up to Limit 20 recent chat partners, with Email and NickName Base64-encoded. If the Data
        // table is null, the section has no Items.
        XmlElement LastUserEl = xmlDoc.CreateElement("LastUser");
        ChatMessageInfo chatInfo = new ChatMessageInfo();
        chatInfo.UserID = UserId;
        chatInfo.Limit = 20;
        DataTable dt = objChat.GetLastUser(chatInfo).Data;
        if (dt != null)
        {
            foreach (DataRow dr in dt.Rows)
            {
                XmlElement el = xmlDoc.CreateElement("Item");
                el.SetAttribute("UserId", dr["UserId"].ToString());
                el.SetAttribute("DateTime", dr["Date_Time"].ToString());
                el.SetAttribute("Email", Base64Encode(dr["Email"].ToString()));
                el.SetAttribute("NickName", Base64Encode(dr["NickName"].ToString()));
                LastUserEl.AppendChild(el);
            }
        }

        // The sections are attached in a fixed order, so Class always comes before List and
        // LastUser under root.
        RootEl.AppendChild(CalssEl);
        RootEl.AppendChild(ListEl);
        RootEl.AppendChild(LastUserEl);

        return xmlDoc.OuterXml;
    }
}
