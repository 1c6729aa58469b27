/*
 * Holds one post in a question thread as plain properties: its own Id, the TopicId it belongs
 * under, a UserID, a SourceId, an AdminId with AdminNickName, the Content text and a PostTime kept
 * as a string. No field is checked or tied to another here.
 */
namespace sydania.Model
{
    public class UserQuestionContentInfo
    {
        private int _Id;
        private int _TopicId;
        private int _UserID;
        private int _SourceId;
        private int _AdminId;
        private string _AdminNickName;
        private string _Content;
        private string _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int TopicId { get { return _TopicId; } set { _TopicId = value; } }
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int SourceId { get { return _SourceId; } set { _SourceId = value; } }
        public int AdminId { get { return _AdminId; } set { _AdminId = value; } }
        public string AdminNickName { get { return _AdminNickName; } set { _AdminNickName = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public string PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
