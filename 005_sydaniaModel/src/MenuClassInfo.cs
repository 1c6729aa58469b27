/*
 * Holds one menu class record: its MenuClassId, the RestId and UserId it carries, a Name and Note,
 * and int flags and an OrderNumber.
 */
namespace sydania.Model
{
    public class MenuClassInfo
    {
        private int _MenuClassId;
        private int _RestId;
        private int _UserId;
        private string _Name;
        /// <summary>
        /// IsDeliver and IsReserve are ints, not bools, so any int can be stored; the class gives
        /// no meaning to particular values.
        /// </summary>
        private int _IsDeliver;
        private string _Note;
        private int _OrderNumber;
        private int _IsReserve;
        public int MenuClassId { get { return _MenuClassId; } set { _MenuClassId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public int IsDeliver { get { return _IsDeliver; } set { _IsDeliver = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int OrderNumber { get { return _OrderNumber; } set { _OrderNumber = value; } }
        public int IsReserve { get { return _IsReserve; } set { _IsReserve = value; } }
    }
}
