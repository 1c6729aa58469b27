/*
 * Wraps a list of HandbookClassInfo that starts empty, so Items is usable at once.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class HandBookClassList
    {
        private IList<HandbookClassInfo> _Items = new List<HandbookClassInfo>();
        public IList<HandbookClassInfo> Items { get { return _Items; } set { _Items = value; } }
    }
}
