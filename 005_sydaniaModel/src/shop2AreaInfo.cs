/*
 * Links one RestId to one AreaId as a pair of int properties.
 */
namespace sydania.Model
{
    public class shop2AreaInfo
    {
        private int _RestId;
        private int _AreaId;
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public int AreaId { get { return _AreaId; } set { _AreaId = value; } }
    }
}
