/*
 * Describes one handbook topic: id, title, post time, content, a public flag, and the ClassId and
 * ClassName of its class.
 */
using System;
namespace sydania.Model
{
    public class HandbookTopicInfo
    {
        private int _Id;
        private string _Title;
        /// <summary>
        /// Reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _PostTime;
        private string _Content;
        private int _IsPublic;
        /// <summary>
        /// ClassId and ClassName are set separately, so the name is not derived from the id here
        /// and the two can disagree.
        /// </summary>
        private int _ClassId;
        private string _ClassName;
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public int IsPublic { get { return _IsPublic; } set { _IsPublic = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string ClassName { get { return _ClassName; } set { _ClassName = value; } }
    }
}
