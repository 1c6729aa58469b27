/*
 * Bundles the inputs of a paged search: a name, a start and end delivery clock held as floats, an
 * area id, two integer ordering codes, and a page index and size.
 */
namespace sydania.Model
{
    public class RestSearchParamInfo
    {
        /// <summary>
        /// Name starts as an empty string rather than null, so it can be read or compared before it
        /// is set; every numeric field starts at 0.
        /// </summary>
        private string _Name = "";
        private float _StartDeliverClock;
        private float _EndDeliverClock;
        private int _AreaId;
        private int _OrderByName;
        private int _OrderByDirection;
        private int _PageIndex;
        private int _PageSize;
        public string Name { get { return _Name; } set { _Name = value; } }
        public float StartDeliverClock { get { return _StartDeliverClock; } set { _StartDeliverClock = value; } }
        public float EndDeliverClock { get { return _EndDeliverClock; } set { _EndDeliverClock = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
        public int OrderByName { get { return _OrderByName; } set { _OrderByName = value; } }
        public int OrderByDirection { get { return _OrderByDirection; } set { _OrderByDirection = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
