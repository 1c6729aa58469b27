/*
 * Holds one news item: Title with TitleColor, Content, PostTime, class and subclass ids each
 * paired with a name, Url, Label, UserId and UserNickName, and the ints NPosition and IsPost. Each
 * property stores what it is given; no name is looked up from its id.
 */
using System;
namespace sydania.Model
{
    public class NewsInfo
    {
        private int _Id;
        private string _Title;
        /// <summary>
        /// TitleColor is an unchecked string, so any text is accepted.
        /// </summary>
        private string _TitleColor;
        /// <summary>
        /// An unset PostTime is DateTime.MinValue.
        /// </summary>
        private DateTime _PostTime;
        private int _NPosition;
        private string _Content;
        private string _StyleName;
        /// <summary>
        /// ClassId and ClassName, like SubClassId and SubClassName, are set separately and can
        /// disagree if only one of a pair is changed.
        /// </summary>
        private int _ClassId;
        private string _ClassName;
        private int _SubClassId;
        private string _SubClassName;
        private string _Url;
        private string _Label;
        private int _UserId;
        private string _UserNickName;
        /// <summary>
        /// IsPost is an int, so values other than 0 and 1 can be stored.
        /// </summary>
        private int _IsPost;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string TitleColor { get { return _TitleColor; } set { _TitleColor = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public int NPosition { get { return _NPosition; } set { _NPosition = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string StyleName { get { return _StyleName; } set { _StyleName = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public int SubClassId { get { return _SubClassId; } set { _SubClassId = value; } }
        public string SubClassName { get { return _SubClassName; } set { _SubClassName = value; } }
        public string Url { get { return _Url; } set { _Url = value; } }
        public string Label { get { return _Label; } set { _Label = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserNickName { get { return _UserNickName; } set { _UserNickName = value; } }
        public int IsPost { get { return _IsPost; } set { _IsPost = value; } }
    }
}
