/*
 * Records one cancellation: the OrderId, a CancelType with its CancelTypeName and CancelNote, the
 * acting OperatorRole, OperatorUserId and OperatorUserIp, and an UpdateTime.
 */
namespace sydania.Model
{
    public class OrderCancelInfo
    {
        private int _OrderId;
        /// <summary>
        /// CancelType and CancelTypeName are set separately; nothing derives the name from the
        /// type.
        /// </summary>
        private int _CancelType;
        private string _CancelTypeName;
        private string _CancelNote;
        private int _OperatorRole;
        private int _OperatorUserId;
        private string _OperatorUserIp;
        /// <summary>
        /// UpdateTime is a string, so its format is whatever the caller supplies.
        /// </summary>
        private string _UpdateTime;
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public int CancelType { get { return _CancelType; } set { _CancelType = value; } }
        public string CancelTypeName { get { return _CancelTypeName; } set { _CancelTypeName = value; } }
        public string CancelNote { get { return _CancelNote; } set { _CancelNote = value; } }
        public int OperatorRole { get { return _OperatorRole; } set { _OperatorRole = value; } }
        public int OperatorUserId { get { return _OperatorUserId; } set { _OperatorUserId = value; } }
        public string OperatorUserIp { get { return _OperatorUserIp; } set { _OperatorUserIp = value; } }
        public string UpdateTime { get { return _UpdateTime; } set { _UpdateTime = value; } }
    }
}
