/*
 * Collects the filter values for listing UserCommendRestaurantinfo records: restaurant name, user
 * ID, email, state, a time string and a start and end date, together with paging values.
 */
namespace sydania.Model
{
    public class UserCommendRestaurantPrams
    {
        private string _RestName;
        private int _UserId;
        private string _Email;
        private int _State;
        /// <summary>
        /// Time, StartDate and EndDate are strings, so their formats and ordering are not checked
        /// here.
        /// </summary>
        private string _Time;
        private string _StartDate;
        private string _EndDate;
        private int _PageIndex;
        /// <summary>
        /// State, UserId, PageIndex and PageSize all default to 0 when unset, so a reader cannot
        /// tell an unset value from an explicit 0.
        /// </summary>
        private int _PageSize;
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int UserId { get { return _UserId; } set { _UserId = value; } }
        public string Email { get { return _Email; } set { _Email = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Time { get { return _Time; } set { _Time = value; } }
        public string StartDate { get { return _StartDate; } set { _StartDate = value; } }
        public string EndDate { get { return _EndDate; } set { _EndDate = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
