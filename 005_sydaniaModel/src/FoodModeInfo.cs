/*
 * Holds one named mode entry with a note and the RestId it belongs to; Serializable lets the
 * runtime serializer copy its int and string fields as one object.
 */
namespace sydania.Model
{
    [System.Serializable]
    public class FoodModeInfo
    {
        private int _FoodModeId;
        private string _Name;
        private string _Note;
        private int _RestId;
        public int FoodModeId { get { return _FoodModeId; } set { _FoodModeId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Note { get { return _Note; } set { _Note = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
    }
}
