/*
 * Holds one chat message with ids, an Email, the Content and a PostTime typed as DateTime.
 */
using System;
namespace sydania.Model
{
    public class MsnChatInfo
    {
        private int _Id;
        private int _UserId;
        private string _Email;
        private string _Content;
        /// <summary>
        /// An unset PostTime is default(DateTime), which equals DateTime.MinValue, not the current
        /// time.
        /// </summary>
        private DateTime _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
