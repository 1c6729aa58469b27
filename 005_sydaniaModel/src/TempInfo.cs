/*
 * Keys a Content string by UserID, ClassID and SourceID, with an integer State. The class stores
 * the text as given and does not parse it or check its size.
 */
namespace sydania.Model
{
    /// <summary>
    /// 临时数据（购物车等按来源保存的内容）
    /// </summary>
    public class TempInfo
    {
        private int _UserID;
        private int _ClassID;
        private int _SourceID;
        private int _State;
        private string _Content;
        public int UserID { get { return _UserID; } set { _UserID = value; } }
        public int ClassID { get { return _ClassID; } set { _ClassID = value; } }
        public int SourceID { get { return _SourceID; } set { _SourceID = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
    }
}
