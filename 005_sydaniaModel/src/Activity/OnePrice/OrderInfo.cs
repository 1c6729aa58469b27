/*
 * Carries one order of the one-price activity as a flat record. It holds the buyer ids and names,
 * the restaurant name and contact numbers, the delivery contact and address parts, the delivery
 * and post times, the total and a remark. It has no logic or checks, so each value is whatever the
 * filling code set.
 */
using System;
namespace sydania.Model.Activity.OnePrice
{
    public class OrderInfo
    {
        private int _Id;
        private int _UserId;
        private int _RestId;
        private string _RestName;
        private string _RestPhone;
        private string _RestMobile;
        private string _NickName;
        private string _ContactPerson;
        private string _ContactTel;
        /// <summary>
        /// AreaId sits beside the text fields AreaName and RegionName, and nothing here keeps the
        /// id and the names in step.
        /// </summary>
        private int _AreaId;
        private string _AreaName;
        private string _RegionName;
        private string _Address;
        /// <summary>
        /// Both DateTime fields default to DateTime.MinValue when unset, unlike the string times
        /// used by several other models.
        /// </summary>
        private DateTime _DeliveryTime;
        private DateTime _PostTime;
        /// <summary>
        /// Total is a float, so it holds about seven significant digits and stores decimal amounts
        /// only approximately.
        /// </summary>
        private float _Total;
        private string _MeneName;
        private string _Remark;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string RestPhone { get { return _RestPhone; } set { _RestPhone = value; } }
        public string RestMobile { get { return _RestMobile; } set { _RestMobile = value; } }
        public string NickName { get { return _NickName; } set { _NickName = value; } }
        public string ContactPerson { get { return _ContactPerson; } set { _ContactPerson = value; } }
        public string ContactTel { get { return _ContactTel; } set { _ContactTel = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public DateTime DeliveryTime { get { return _DeliveryTime; } set { _DeliveryTime = value; } }
        public DateTime PostTime { get { return _PostTime; } set { _PostTime = value; } }
        public float Total { get { return _Total; } set { _Total = value; } }
        public string MeneName { get { return _MeneName; } set { _MeneName = value; } }
        public string Remark { get { return _Remark; } set { _Remark = value; } }
    }
}
