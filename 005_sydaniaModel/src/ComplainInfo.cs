/*
 * Carries one complaint record as plain get/set pairs over private fields, with no checks or
 * logic, so every value reaches callers exactly as it was assigned.
 */
using System;
namespace sydania.Model
{
    public class ComplainInfo
    {
        private int _Id;
        private int _ClassId;
        private int _UserId;
        private string _UserEmail;
        private int _RestId;
        private string _RestName;
        private string _Title;
        private string _Content;
        /// <summary>
        /// A DateTime struct, so an object whose time was never set reports DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _PostTime;
        /// <summary>
        /// An unconstrained int: no range is enforced here, and a fresh object reads 0.
        /// </summary>
        private int _State;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserEmail { get { return _UserEmail; } set { _UserEmail = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string Title { get { return _Title; } set { _Title = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public int State { get { return _State; } set { _State = value; } }
    }
}
