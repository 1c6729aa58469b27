/*
 * Describes one style tied to a record by RestID, holding its own RestStyleID, a state code, a
 * name, two CSS path strings, a float price and a note.
 */
namespace sydania.Model
{
    public class RestStyleInfo
    {
        private int _RestStyleID;
        private int _RestID;
        private int _State;
        private string _Name;
        private string _CssPath;
        private string _CssHeadPath;
        /// <summary>
        /// Price is a float, so decimal amounts are stored approximately; the string fields default
        /// to null and the ints to 0 until set.
        /// </summary>
        private float _Price;
        private string _Note;
        public int RestStyleID { get { return _RestStyleID; } set { _RestStyleID = value; } }
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public int State { get { return _State; } set { _State = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string CssPath { get { return _CssPath; } set { _CssPath = value; } }
        public string CssHeadPath { get { return _CssHeadPath; } set { _CssHeadPath = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
    }
}
