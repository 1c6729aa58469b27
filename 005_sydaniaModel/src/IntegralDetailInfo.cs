/*
 * Describes one integral entry for a user: source, type, amount, note, when it was received and a
 * linked OrderId, plus StartDate and EndDate strings.
 */
using System;
namespace sydania.Model
{
    public class IntegralDetailInfo
    {
        private int _Id;
        private int _UserId;
        private int _Source;
        private int _Type;
        /// <summary>
        /// Amount is an int with no sign rule here; Source and Type are unconstrained ints that
        /// read 0 until set.
        /// </summary>
        private int _Amount;
        private string _Note;
        private DateTime _GetTime;
        private int _OrderId;
        /// <summary>
        /// StartDate and EndDate are strings, unlike the DateTime GetTime, so no parsing or range
        /// check happens here.
        /// </summary>
        private string _StartDate;
        private string _EndDate;
        public int Id { get { return _Id; } set { _Id = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public int Source { get { return _Source; } set { _Source = value; } }
        public int Type { get { return _Type; } set { _Type = value; } }
        public int Amount { get { return _Amount; } set { _Amount = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public DateTime GetTime { get { return _GetTime; } set { _GetTime = value; } }
        public int OrderId { get { return _OrderId; } set { _OrderId = value; } }
        public string StartDate { get { return _StartDate; } set { _StartDate = value; } }
        public string EndDate { get { return _EndDate; } set { _EndDate = value; } }
    }
}
