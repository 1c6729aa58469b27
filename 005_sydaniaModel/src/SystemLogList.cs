/*
 * Bundles a page of SystemUserLog entries with its PageInfo. Both are created empty on
 * construction, so readers can enumerate Items without a null check.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class SystemLogList
    {
        private IList<SystemUserLog> _Items = new List<SystemUserLog>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<SystemUserLog> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
