/*
 * Stores one address of a user: a type name, contact person, phone and mobile, a free-text
 * address, region and area each as an ID with a name, an area address, a photo ID and the time it
 * was posted. Each ID and its name are kept independently, so setting RegionId does not refresh
 * RegionName, and the same holds the other way round.
 */
using System;
namespace sydania.Model
{
    public class UserAddressInfo
    {
        private int _Id;
        private int _UserId;
        private string _TypeName;
        private string _ContactPerson;
        private string _ContactPhone;
        private string _ContactMobile;
        private string _Address;
        private int _RegionId;
        private string _RegionName;
        private int _AreaId;
        private string _AreaName;
        /// <summary>
        /// AreaAddress sits beside the general Address string. This class keeps both without
        /// combining them.
        /// </summary>
        private string _AreaAddress;
        private int _PhotoId;
        /// <summary>
        /// PostTime is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _PostTime;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string TypeName { get { return _TypeName; } set { _TypeName = value; } }
        public string ContactPerson { get { return _ContactPerson; } set { _ContactPerson = value; } }
        public string ContactPhone { get { return _ContactPhone; } set { _ContactPhone = value; } }
        public string ContactMobile { get { return _ContactMobile; } set { _ContactMobile = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string AreaAddress { get { return _AreaAddress; } set { _AreaAddress = value; } }
        public int PhotoId { get { return _PhotoId; } set { _PhotoId = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
    }
}
