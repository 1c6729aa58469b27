/*
 * Bundles one page of AddressInfo rows with its PageInfo and an optional HTML string. The list and
 * the PageInfo start as new instances, so they stay non-null unless a setter assigns null. HtmlStr
 * starts as null.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class AddressInfoList
    {
        private IList<AddressInfo> _AreaAddressInfoList = new List<AddressInfo>();
        private PageInfo _AreaPageInfo = new PageInfo();
        private string _HtmlStr;
        public IList<AddressInfo> AreaAddressInfoList { get { return _AreaAddressInfoList; } set { _AreaAddressInfoList = value; } }
        public PageInfo AreaPageInfo { get { return _AreaPageInfo; } set { _AreaPageInfo = value; } }
        public string HtmlStr { get { return _HtmlStr; } set { _HtmlStr = value; } }
    }
}
