/*
 * Pairs a list of UserQuestionTopicInfo with a PageInfo named ListPageInfo; both start as new
 * empty objects rather than null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class UserQuestionTopicInfoList
    {
        private IList<UserQuestionTopicInfo> _List = new List<UserQuestionTopicInfo>();
        private PageInfo _ListPageInfo = new PageInfo();
        public IList<UserQuestionTopicInfo> List { get { return _List; } set { _List = value; } }
        public PageInfo ListPageInfo { get { return _ListPageInfo; } set { _ListPageInfo = value; } }
    }
}
