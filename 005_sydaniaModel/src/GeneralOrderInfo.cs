/*
 * Carries one order as a flat, serializable record: who placed it, the RestId side, the content
 * and money, contact and address fields, location ids with their matching names, timing, state
 * flags, and the details of the last operator. It has no behaviour; every property is a bare
 * get/set over a private field, so no value is checked or derived. Being Serializable, the whole
 * object, private fields included, can be copied by the runtime serializer, which needs each field
 * type to be serializable as well, as int, float, string and DateTime are.
 */
using System;
namespace sydania.Model
{
    [Serializable]
    public class GeneralOrderInfo
    {
        private int _OrderId;
        private int _UserId;
        private string _UserEmail;
        private int _RestId;
        private string _RestName;
        private string _RestPhone;
        private string _OrderContent;
        /// <summary>
        /// Total and DeliveryMoney are floats stored as given; nothing here derives Total from
        /// DeliveryMoney or from OrderContent, and no rounding is applied.
        /// </summary>
        private float _Total;
        private float _DeliveryMoney;
        private string _Name;
        private string _Phone;
        private string _Mobile;
        private string _Address;
        /// <summary>
        /// Five location ids, each paired with a name field further down; the pairs are set
        /// independently, so a name can disagree with its id if a caller sets only one of them, and
        /// unset ids read 0.
        /// </summary>
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private int _AreaId;
        private string _ProvinceName;
        private string _CityName;
        private string _RegionName;
        private string _ZoneName;
        private string _AreaName;
        private string _RoomName;
        /// <summary>
        /// _DateTime and _DeliverDate are DateTime structs that read DateTime.MinValue until set,
        /// while UpdateTime below is a string, so these times cannot be compared or formatted the
        /// same way without parsing.
        /// </summary>
        private DateTime _DateTime;
        private string _Ip;
        private DateTime _DeliverDate;
        /// <summary>
        /// State, SourceId, OrderType and OrderMode are plain ints with no range enforced and no
        /// values defined in this class.
        /// </summary>
        private int _State;
        private string _Note;
        private int _SourceId;
        private int _OrderType;
        /// <summary>
        /// IsFirst and IsCs are ints rather than bools, so any number can be stored; a new object
        /// holds 0.
        /// </summary>
        private int _IsFirst;
        private int _UserRate;
        private int _IsCs;
        /// <summary>
        /// An int, unlike the float Integral on FalseOrderRule and IntegralMoney, so fractions
        /// cannot be held here.
        /// </summary>
        private int _Integral;
        private int _OrderMode;
        /// <summary>
        /// CancelType and CancelTypeName are stored separately, so the name is not looked up from
        /// the type here; CancelNote is free text.
        /// </summary>
        private int _CancelType;
        private string _CancelTypeName;
        private string _CancelNote;
        /// <summary>
        /// The operator fields and UpdateTime together describe the last change, yet each has its
        /// own setter and nothing here assigns them as a group.
        /// </summary>
        private int _OperatorRole;
        private int _OperatorUserId;
        private string _OperatorUserIp;
        private string _UpdateTime;
        private string _OperatorRoleNickName;
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserEmail { get { return _UserEmail; } set { _UserEmail = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string RestPhone { get { return _RestPhone; } set { _RestPhone = value; } }
        public string OrderContent { get { return _OrderContent; } set { _OrderContent = value; } }
        public float Total { get { return _Total; } set { _Total = value; } }
        public float DeliveryMoney { get { return _DeliveryMoney; } set { _DeliveryMoney = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public string Mobile { get { return _Mobile; } set { _Mobile = value; } }
        public string Address { get { return _Address; } set { _Address = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public string ProvinceName { get { return _ProvinceName; } set { _ProvinceName = value; } }
        public string CityName { get { return _CityName; } set { _CityName = value; } }
        public string RegionName { get { return _RegionName; } set { _RegionName = value; } }
        public string ZoneName { get { return _ZoneName; } set { _ZoneName = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string RoomName { get { return _RoomName; } set { _RoomName = value; } }
        /// <summary>
        /// The property shares its name with its type; C# resolves the name by context, which is
        /// why the field declaration of type DateTime above still compiles.
        /// </summary>
        public DateTime DateTime { get { return _DateTime; } set { _DateTime = value; } }
        public string Ip { get { return _Ip; } set { _Ip = value; } }
        public DateTime DeliverDate { get { return _DeliverDate; } set { _DeliverDate = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int SourceId { get { return _SourceId; } set { _SourceId = value; } }
        public int OrderType { get { return _OrderType; } set { _OrderType = value; } }
        public int IsFirst { get { return _IsFirst; } set { _IsFirst = value; } }
        public int UserRate { get { return _UserRate; } set { _UserRate = value; } }
        public int IsCs { get { return _IsCs; } set { _IsCs = value; } }
        public int Integral { get { return _Integral; } set { _Integral = value; } }
        public int OrderMode { get { return _OrderMode; } set { _OrderMode = value; } }
        public int CancelType { get { return _CancelType; } set { _CancelType = value; } }
        public string CancelTypeName { get { return _CancelTypeName; } set { _CancelTypeName = value; } }
        public string CancelNote { get { return _CancelNote; } set { _CancelNote = value; } }
        public int OperatorRole { get { return _OperatorRole; } set { _OperatorRole = value; } }
        public int OperatorUserId { get { return _OperatorUserId; } set { _OperatorUserId = value; } }
        public string OperatorUserIp { get { return _OperatorUserIp; } set { _OperatorUserIp = value; } }
        public string UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }
        public string OperatorRoleNickName { get { return _OperatorRoleNickName; } set { _OperatorRoleNickName = value; } }
    }
}
