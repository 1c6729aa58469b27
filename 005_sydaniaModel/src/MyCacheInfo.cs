namespace sydania.Model
{
    /// <summary>
    /// Cache keys; each key starts with its *Key prefix so a whole group can be found and removed.
    /// </summary>
    public static class MyCacheInfo
    {
        public const string MenuClassListKey = "MenuClassList_";
        public const string MealListReturnKey = "MealListReturn_";
        public static string MenuClassList(int restId, int deliverDay)
        {
            return MenuClassListKey + restId + "_" + deliverDay;
        }
        public static string MealListReturn(int deliverDay, int classId, int pageIndex)
        {
            return MealListReturnKey + deliverDay + "_" + classId + "_" + pageIndex;
        }
        public static string RestInfo(int restId)
        {
            return "RestInfo_" + restId;
        }
    }
}
