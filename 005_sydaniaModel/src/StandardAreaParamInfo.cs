/*
 * Bundles filters for querying standard areas: province, city and region ids, a name, a letter, a
 * RestId, an allowed-area count, and a page index and size.
 */
namespace sydania.Model
{
    public class StandardAreaParamInfo
    {
        private int _ProvinceId;
        private int _CityId;
        private int _RegionId;
        /// <summary>
        /// Name and Letter default to empty strings rather than null; the int filters and paging
        /// values default to 0.
        /// </summary>
        private string _Name = string.Empty;
        private string _Letter = string.Empty;
        private int _RestId;
        private int _AllowAreaCount;
        private int _PageIndex;
        private int _PageSize;
        public int ProvinceId { get { return _ProvinceId; } set { _ProvinceId = value; } }
        public int CityId { get { return _CityId; } set { _CityId = value; } }
        public int RegionId { get { return _RegionId; } set { _RegionId = value; } }
        public string Name { get { return _Name; } set { _Name = value; } }
        public string Letter { get { return _Letter; } set { _Letter = value; } }
        public int RestId { get { return _RestId; } set { _RestId = value; } }
        public int AllowAreaCount { get { return _AllowAreaCount; } set { _AllowAreaCount = value; } }
        public int PageIndex { get { return _PageIndex; } set { _PageIndex = value; } }
        public int PageSize { get { return _PageSize; } set { _PageSize = value; } }
    }
}
