/*
 * Gathers the filters, sorting and paging values for an order search into one object with no
 * logic. A fresh object holds 0 in every int and null in every string, while the four date bounds
 * are nullable so an unset bound is null instead of DateTime.MinValue. Sort and Direct are free
 * strings, and PageIndex and PageSize are plain ints with no range check here.
 */
using System;
namespace sydania.Model
{
    public class GeneralOrderParamsInfo
    {
        private int _RestId;
        private int _RestUserId;
        /// <summary>
        /// UserType sits beside both RestUserId and UserId; all three are independent ints, and
        /// nothing here ties the type to which id is filled.
        /// </summary>
        private int _UserType;
        private int _UserId;
        private string _UserEmail;
        private int _OrderId;
        private string _CustomerName;
        private int _State;
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        private int _ZoneId;
        private int _AreaId;
        private string _AreaName;
        private string _RoomName;
        /// <summary>
        /// Nullable, unlike the DateTime fields on GeneralOrderInfo, so a missing bound can be told
        /// apart from any real date; Begin and End are not checked for order.
        /// </summary>
        private DateTime? _BeginDateTime;
        private DateTime? _EndDateTime;
        private DateTime? _BeginDeliverDate;
        private DateTime? _EndDeliverDate;
        private int _SourceId;
        private string _Phone;
        private int _OrderMode;
        /// <summary>
        /// Held as raw text with no list of allowed values here; whatever a caller assigns is
        /// stored as is.
        /// </summary>
        private string _Sort;
        private string _Direct;
        /// <summary>
        /// PageIndex and PageSize start at 0; nothing here states whether indexing starts at 0 or
        /// 1, or rejects a zero or negative page size.
        /// </summary>
        private int _PageIndex;
        private int _PageSize;
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public int RestUserId { get { return _RestUserId; } set { _RestUserId = value; } }
        public int UserType { get { return _UserType; } set { _UserType = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string UserEmail { get { return _UserEmail; } set { _UserEmail = value; } }
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public string CustomerName { get { return _CustomerName; } set { _CustomerName = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public int ZoneId { get { return _ZoneId; } set { _ZoneId = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public string AreaName { get { return _AreaName; } set { _AreaName = value; } }
        public string RoomName { get { return _RoomName; } set { _RoomName = value; } }
        public DateTime? BeginDateTime { get { return _BeginDateTime; } set { _BeginDateTime = value; } }
        public DateTime? EndDateTime { get { return _EndDateTime; } set { _EndDateTime = value; } }
        public DateTime? BeginDeliverDate { get { return _BeginDeliverDate; } set { _BeginDeliverDate = value; } }
        public DateTime? EndDeliverDate { get { return _EndDeliverDate; } set { _EndDeliverDate = value; } }
        public int SourceId { get { return _SourceId; } set { _SourceId = value; } }
        public string Phone { get { return _Phone; } set { _Phone = value; } }
        public int OrderMode { get { return _OrderMode; } set { _OrderMode = value; } }
        public string Sort { get { return _Sort; } set { _Sort = value; } }
        public string Direct { get { return _Direct; } set { _Direct = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
