/*
 * Holds one comment with its own Title, Url and Content, plus user fields (UserId, Email,
 * UserNickName, UserPhotoId) and the fields ContentId and NewsTitle.
 */
using System;
namespace sydania.Model
{
    public class NewsCommentInfo
    {
        private int _Id;
        private string _Title;
        private string _Url;
        private int _UserId;
        private string _Email;
        /// <summary>
        /// UserNickName and UserPhotoId are stored values, not computed from UserId, so they hold
        /// whatever was last assigned.
        /// </summary>
        private string _UserNickName;
        private int _UserPhotoId;
        private int _ContentId;
        private string _NewsTitle;
        private string _Content;
        /// <summary>
        /// An unset PostTime stays at DateTime.MinValue.
        /// </summary>
        private DateTime _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string Url { get { return _Url; } set { _Url = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public string UserNickName { get { return _UserNickName; } set { _UserNickName = value; } }
        public int UserPhotoId { get { return _UserPhotoId; } set { _UserPhotoId = value; } }
        public int ContentId { get { return _ContentId; } set { _ContentId = value; } }
        public string NewsTitle { get { return _NewsTitle; } set { _NewsTitle = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
