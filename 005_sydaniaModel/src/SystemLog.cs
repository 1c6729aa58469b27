/*
 * Two plain read-write values: an integer Userid and a Content string, which default to 0 and
 * null.
 */
namespace sydania.Model
{
    /// <summary>
    /// 管理员操作日志参数（操作人与内容）
    /// </summary>
    public class SystemLog
    {
        private int _Userid;
        private string _Content;
        public int Userid { get { return _Userid; } set { _Userid = value; } }
        public string Content { get { return _Content; } set { _Content = value; } }
    }
}
