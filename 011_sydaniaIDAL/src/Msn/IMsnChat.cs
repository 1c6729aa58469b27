using System;
using System.Collections.Generic;
namespace sydania.IDAL.Msn
{
    /// <summary>
    /// Data access for the desktop client chat.
    /// </summary>
    public interface IMsnChat
    {
        bool AppendMsnChatInfo(sydania.Model.MsnChatInfo objInfo);
        IList<sydania.Model.MsnChatInfo> GetMsnChatList(string Email, DateTime StartDate, DateTime EndDate);
    }
}
