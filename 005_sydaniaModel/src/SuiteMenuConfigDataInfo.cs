/*
 * Adds to SuiteMenuContentInfo a constructor that sets eight inherited properties at once.
 */
namespace sydania.Model
{
    /// <summary>
    /// 套餐配置的菜式素材（与 SuiteMenuContentInfo 同一数据）
    /// </summary>
    public class SuiteMenuConfigDataInfo : SuiteMenuContentInfo
    {
        /// <summary>
        /// Being the only constructor, it requires all eight values; name is stored as ElementName.
        /// </summary>
        public SuiteMenuConfigDataInfo(int id, int restID, int menuID, int configID, int elementID, int amount, int classID, string name)
        {
            ID = id;
            RestID = restID;
            MenuID = menuID;
            ConfigID = configID;
            ElementID = elementID;
            Amount = amount;
            ClassID = classID;
            ElementName = name;
        }
    }
}
