/*
 * One page of PremiumInfo results. Items starts as an empty List and PageInfo as a new PageInfo,
 * so neither is null unless a setter assigns null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class PremiumInfoList
    {
        private IList<PremiumInfo> _Items = new List<PremiumInfo>();
        private PageInfo _PageInfo = new PageInfo();
        public IList<PremiumInfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
    }
}
