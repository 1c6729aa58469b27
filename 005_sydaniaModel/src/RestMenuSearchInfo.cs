/*
 * One row of a menu search result. It puts shop fields (RestID, RestName, IsDeliver) beside one
 * menu item (MenuID, MenuName, MenuType, PhotoID, Price) and a config entry (ConfigID, ConfigName,
 * ConfigContent). Each row carries the shop fields alongside the item fields, so a list of rows
 * can hold the same RestID more than once.
 */
namespace sydania.Model
{
    public class RestMenuSearchInfo
    {
        private int _RestID;
        private string _RestName;
        private int _MenuID;
        private string _MenuName;
        private int _MenuType;
        private int _ConfigID;
        private string _ConfigName;
        private string _ConfigContent;
        private int _IsDeliver;
        private int _PhotoID;
        private float _Price;
        public int RestID { get { return _RestID; } set { _RestID = value; } }
        public string RestName { get { return _RestName; } set { _RestName = value; } }
        public int MenuID { get { return _MenuID; } set { _MenuID = value; } }
        public string MenuName { get { return _MenuName; } set { _MenuName = value; } }
        public int MenuType { get { return _MenuType; } set { _MenuType = value; } }
        public int ConfigID { get { return _ConfigID; } set { _ConfigID = value; } }
        public string ConfigName { get { return _ConfigName; } set { _ConfigName = value; } }
        public string ConfigContent { get { return _ConfigContent; } set { _ConfigContent = value; } }
        public int IsDeliver { get { return _IsDeliver; } set { _IsDeliver = value; } }
        public int PhotoID { get { return _PhotoID; } set { _PhotoID = value; } }
        public float Price { get { return _Price; } set { _Price = value; } }
    }
}
