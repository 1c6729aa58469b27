/*
 * Stores and reads chat records tied to an email address. Appending builds a MsnChatInfo from the
 * email, the text and the current user's id, then hands it to the data layer. Reading passes the
 * email and a date range straight through.
 */
using System;
using System.Collections.Generic;
using sydania.Model;
using sydania.IDAL.Msn;
using sydania.DALFactory;

namespace sydania.BLL.Msn
{
    public class Chat
    {
        private IMsnChat dal = DataAccess.CreateMsnChat();
        /// <summary>
        /// 增加聊天记录
        /// </summary>
        /// <param name="Email"></param>
        /// <param name="Content"></param>
        /// <returns></returns>
        public bool AppendMsnChatInfo(string Email, string Content)
        {
            MsnChatInfo info = new MsnChatInfo();
            User u = new User();
            // The user id is not supplied by the caller; it is whatever User.GetUserId reports
            // when the method runs.
            info.UserId = u.GetUserId();
            info.Email = Email;
            info.Content = Content;
            return dal.AppendMsnChatInfo(info);
        }
        /// <summary>
        /// 读取聊天记录
        /// </summary>
        /// <param name="Email"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public IList<MsnChatInfo> GetMsnChatList(string Email, DateTime StartDate, DateTime EndDate)
        {
            return dal.GetMsnChatList(Email, StartDate, EndDate);
        }
    }
}
