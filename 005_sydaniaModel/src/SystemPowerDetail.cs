/*
 * Links a PowerID to a ModuleID. With no parameterless constructor, it can be created only through
 * the four-argument constructor, which stores these two values.
 */
using System;
namespace sydania.Model
{
    public class SystemPowerDetail
    {
        private int _PowerID;
        private int _ModuleID;
        public SystemPowerDetail(int id, int powerID, int moduleID, DateTime addTime)
        {
            _PowerID = powerID;
            _ModuleID = moduleID;
        }
        public int PowerID { get { return _PowerID; } set { _PowerID = value; } }
        public int ModuleID { get { return _ModuleID; } set { _ModuleID = value; } }
    }
}
