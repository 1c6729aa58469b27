/*
 * Describes one question topic with its title, content, poster, State, IsPublic and IsDelete ints,
 * a remark and the admin who handled it, plus PageIndex and PageSize so one instance can also
 * carry a page request. ClassId, ClassName, ClassIsPublic and ClassIsDelete hold copies of the Id,
 * Name, IsPublic and IsDelete fields of a UserQuestionClassInfo flattened onto the topic, and
 * nothing keeps them in step with that class. PostTime and UpdateTime are strings.
 */
namespace sydania.Model
{
    public class UserQuestionTopicInfo
    {
        private int _Id;
        private string _Title;
        private string _Content;
        private int _UserId;
        private string _NickName;
        private int _ClassId;
        private string _ClassName;
        /// <summary>
        /// ClassIsPublic belongs to the class and is separate from the topic's own IsPublic below;
        /// both read 0 until set.
        /// </summary>
        private int _ClassIsPublic;
        private int _ClassIsDelete;
        private string _PostTime;
        private string _UpdateTime;
        /// <summary>
        /// State, IsPublic and IsDelete are separate ints; this class puts no rule on their values
        /// or on how they combine.
        /// </summary>
        private int _State;
        private int _IsPublic;
        private int _IsDelete;
        private string _Remark;
        private int _AdminId;
        private string _AdminNickName;
        private int _PageIndex;
        private int _PageSize;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
        public int ClassIsPublic { get { return _ClassIsPublic; } set { _ClassIsPublic = value; } }
        public int ClassIsDelete { get { return _ClassIsDelete; } set { _ClassIsDelete = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public string UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int IsPublic { get { return _IsPublic; } set { _IsPublic = value; } }
        public int IsDelete { get { return _IsDelete; } set { _IsDelete = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
        public int AdminId { get { return _AdminId; } set { _AdminId = value; } }
        public string AdminNickName { get { return _AdminNickName; } set { _AdminNickName = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
