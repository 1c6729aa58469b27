/*
 * Ranked entry in a shop list with a SortId, the shop's RestId and RestName, a StyleName and a
 * Color string. The class only holds these values; it does not sort or limit the list.
 */
namespace sydania.Model
{
    public class RestMonthTopTenInfo
    {
        private int _SortId;
        private int _RestId;
        private string _RestName;
        private string _StyleName;
        private string _Color;
        public int SortId { get { return _SortId; } set { _SortId = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public string StyleName { get { return _StyleName; } set { _StyleName = value; } }
        public string Color { get { return _Color; } set { _Color = value; } }
    }
}
