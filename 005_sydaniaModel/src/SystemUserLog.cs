/*
 * Holds one user log row: entry ID, user ID, user name and real name, IP, LoginTime, and an
 * ErrorClass code with its ErrorMessage. SystemLogList carries pages of these rows. LoginTime is a
 * DateTime value, so an unset instance reports DateTime.MinValue rather than null.
 */
using System;
namespace sydania.Model
{
    public class SystemUserLog
    {
        private int _Id;
        private int _UserId;
        private string _UserName;
        private string _RealName;
        private string _IP;
        private DateTime _LoginTime;
        private int _ErrorClass;
        private string _ErrorMessage;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        public string RealName { get { return _RealName; } set { _RealName = value; } }
        public string IP { get { return _IP; } set { _IP = value; } }
        public DateTime LoginTime { get { return _LoginTime; } set { _LoginTime = value; } }
        public int ErrorClass { get { return _ErrorClass; } set { _ErrorClass = value; } }
        public string ErrorMessage { get { return _ErrorMessage; } set { _ErrorMessage = value; } }
    }
}
