/*
 * Pairs one UserQuestionTopicInfo with a list of UserQuestionContentInfo posts; both are created
 * up front, so neither reads as null unless reassigned.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class UserQuestionContentList
    {
        private UserQuestionTopicInfo _TopicInfo = new UserQuestionTopicInfo();
        private IList<UserQuestionContentInfo> _ContentList = new List<UserQuestionContentInfo>();
        public UserQuestionTopicInfo TopicInfo { get { return _TopicInfo; } set { _TopicInfo = value; } }
        public IList<UserQuestionContentInfo> ContentList { get { return _ContentList; } set { _ContentList = value; } }
    }
}
