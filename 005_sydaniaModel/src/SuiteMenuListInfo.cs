/*
 * Pairs an integer ClassId with the string MenuIDS, which is stored as given and not parsed here.
 */
namespace sydania.Model
{
    public class SuiteMenuListInfo
    {
        private int _ClassId;
        private string _MenuIDS;
        public int ClassId { get { return _ClassId; } set { _ClassId = value; } }
        public string MenuIDS { get { return _MenuIDS; } set { _MenuIDS = value; } }
    }
}
