/*
 * Holds a page of UserCommendRestaurantinfo items with its PageInfo and three integer totals:
 * Audited, Auditing and Jifen. The list and the PageInfo start non-null and empty. The three
 * totals default to 0 and are not computed from Items here.
 */
using System.Collections.Generic;
namespace sydania.Model
{
    public class UserCommendRestaurantlist
    {
        private IList<UserCommendRestaurantinfo> _Items = new List<UserCommendRestaurantinfo>();
        private PageInfo _PageInfo = new PageInfo();
        private int _Audited;
        private int _Auditing;
        private int _Jifen;
        public IList<UserCommendRestaurantinfo> Items { get { return _Items; } set { _Items = value; } }
        public PageInfo PageInfo { get { return _PageInfo; } set { _PageInfo = value; } }
        public int Audited { get { return _Audited; } set { _Audited = value; } }
        public int Auditing { get { return _Auditing; } set { _Auditing = value; } }
        public int Jifen { get { return _Jifen; } set { _Jifen = value; } }
    }
}
