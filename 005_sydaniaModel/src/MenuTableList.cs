using System.Collections.Generic;
namespace sydania.Model
{
    /// <summary>
    /// Pairs a MenuTableInfo list with a PageInfo; both are created per instance, so a fresh object
    /// has an empty list, not null.
    /// </summary>
    public class MenuTableList
    {
        private IList<MenuTableInfo> _List = new List<MenuTableInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<MenuTableInfo> List { get { return _List; } set { _List = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
