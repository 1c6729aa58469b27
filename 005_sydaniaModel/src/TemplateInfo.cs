/*
 * Maps an integer ID to a FileName string, both plain read-write values.
 */
namespace sydania.Model
{
    public class TemplateInfo
    {
        private int _ID;
        private string _FileName;
        public int ID { get { return _ID; } set { _ID = value; } }
        public string FileName { get { return _FileName; } set { _FileName = value; } }
    }
}
