/*
 * Describes one comment entry with its reply: ids for the comment, the user and the referenced
 * record, the record name, the poster's nickname and sex code, title, content and posting time,
 * and the reply's text, source, user and time.
 */
using System;
namespace sydania.Model
{
    public class ShopCommentsTopInfo
    {
        private int _Id;
        private string _Title;
        private int _UserId;
        private int _RestId;
        private string _RestName;
        private string _NickName;
        /// <summary>
        /// Sex is stored as an int code with no validation.
        /// </summary>
        private int _Sex;
        private string _Content;
        private string _Reply;
        /// <summary>
        /// PostTime is a DateTime value and defaults to DateTime.MinValue, while ReplyTime below is
        /// a string; callers must handle the two types differently.
        /// </summary>
        private DateTime _PostTime;
        private int _ReplySource;
        private string _ReplySourceName;
        /// <summary>
        /// ReplyUserId and ReplyUserName are set separately, so nothing keeps them consistent.
        /// </summary>
        private int _ReplyUserId;
        private string _ReplyUserName;
        private string _ReplyTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public int Sex { get { return _Sex; } set { _Sex = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string Reply { get { return _Reply; } set { _Reply = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public int ReplySource { get { return _ReplySource; } set { _ReplySource = value; } }
        public string ReplySourceName { get { return _ReplySourceName; } set { _ReplySourceName = value; } }
        public int ReplyUserId { get { return _ReplyUserId; } set { _ReplyUserId = value; } }
        public string ReplyUserName { get { return _ReplyUserName; } set { _ReplyUserName = value; } }
        public string ReplyTime { get { return _ReplyTime; } set { _ReplyTime = value; } }
    }
}
