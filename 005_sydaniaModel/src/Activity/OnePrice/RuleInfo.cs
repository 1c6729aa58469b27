/*
 * Describes a one-price activity rule: the menu item's name and photo path, the active window from
 * BeginTime to EndTime, and a Count. Nothing here checks that BeginTime comes before EndTime.
 */
using System;
namespace sydania.Model.Activity.OnePrice
{
    public class RuleInfo
    {
        private string _MenuName;
        private string _PhotoPath;
        private DateTime _BeginTime;
        private DateTime _EndTime;
        private int _Count;
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public string PhotoPath { get { return _PhotoPath; } set { _PhotoPath = value; } }
        public DateTime BeginTime { get { return _BeginTime; } set { _BeginTime = value; } }
        public DateTime EndTime { get { return _EndTime; } set { _EndTime = value; } }
        public int Count { get { return _Count; } set { _Count = value; } }
    }
}
