/*
 * Represents a system user: login name, password, IP, role, personal and department details, and
 * an attached SystemPowerModule. Each constructor fills a different subset of fields, and any
 * field a constructor does not set stays at 0 or null. Password is a plain string stored as given.
 */
using System;
namespace sydania.Model
{
    public class SystemUser
    {
        private int _Id;
        private string _Name;
        private string _Password;
        private string _Ip;
        private int _Role;
        private string _TrueName;
        private string _NickName;
        private string _DeptName;
        private string _NPosition;
        private string _Contact;
        private string _Note;
        private SystemPowerModule _SystemPowerModuleInfo;
        public SystemUser()
        {
        }
        /// <summary>
        /// Sets only Id and Password, so Name, Role and the other fields stay at their defaults.
        /// </summary>
        public SystemUser(int id, string password)
        {
            _Id = id;
            _Password = password;
        }
        /// <summary>
        /// Sets only Id and the module reference. The SystemPowerModule object is shared rather
        /// than copied, so a change made through either reference is visible through both.
        /// </summary>
        public SystemUser(int id, SystemPowerModule systemPowerModuleInfo)
        {
            _Id = id;
            _SystemPowerModuleInfo = systemPowerModuleInfo;
        }
        /// <summary>
        /// Sets Name, Password and Ip, leaving Id and Role at 0.
        /// </summary>
        public SystemUser(string name, string password, string ip)
        {
            _Name = name;
            _Password = password;
            _Ip = ip;
        }
        /// <summary>
        /// Fills Id, Name, Password, Role, TrueName, DeptName, NPosition, Contact, Note and
        /// NickName from the matching arguments.
        /// </summary>
        public SystemUser(int id, string name, string password, int role, string trueName, string deptName, string nPosition, string contact, DateTime addTime, string note, int state, string nickName)
        {
            _Id = id;
            _Name = name;
            _Password = password;
            _Role = role;
            _TrueName = trueName;
            _DeptName = deptName;
            _NPosition = nPosition;
            _Contact = contact;
            _Note = note;
            _NickName = nickName;
        }
        public int Id { get { return _Id; } set { _Id = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Password { get { return _Password; } set { _Password = value; } }
        public string Ip { get { return _Ip; } set { _Ip = value; } }
        public int Role { get { return _Role; } set { _Role = value; } }
        public string TrueName { get { return _TrueName; } set { _TrueName = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public string DeptName { get { return _DeptName; } set { _DeptName = value; } }
        public string NPosition { get { return _NPosition; } set { _NPosition = value; } }
        public string Contact { get { return _Contact; } set { _Contact = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public SystemPowerModule SystemPowerModuleInfo { get { return _SystemPowerModuleInfo; } set { _SystemPowerModuleInfo = value; } }
    }
}
