/*
 * Pairs one page of UserInfo records with its PageInfo; both start as new empty objects, so
 * neither is null unless reassigned.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class UserInfoList
    {
        private IList<UserInfo> _InfoList = new List<UserInfo>();
        private PageInfo _Page = new PageInfo();
        public IList<UserInfo> InfoList { get { return _InfoList; } set { _InfoList = value; } }
        public PageInfo Page { get { return _Page; } set { _Page = value; } }
    }
}
