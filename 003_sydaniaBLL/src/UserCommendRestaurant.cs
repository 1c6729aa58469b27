/*
 * Business layer for restaurants that users recommend, forwarding listing, review and
 * single-record reads to a data-access object from the factory. Only AddRestaurant changes data
 * before passing it on: it swaps straight apostrophes for the ‘ character in four text fields.
 */
using System;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.BLL.Comm;
using System.Data.SqlClient;
using sydania.Model;


namespace sydania.BLL
{
    /// <summary>
    /// 用户推荐餐厅业务逻辑类
    /// </summary>
    public class UserCommendRestaurant
    {
        /// <summary>
        /// One data-access instance per object, created by the DataAccess factory.
        /// </summary>
        private IUserCommendRestaurant Dal = DataAccess.CreateUserCommendRestaurant();

        /// <summary>
        /// 绑定表格
        /// </summary>
        /// <returns></returns>
        public UserCommendRestaurantlist GetList(UserCommendRestaurantPrams objprams)
        {
            return Dal.GetList(objprams);
        }

        /// <summary>
        /// 添加新餐厅
        /// </summary>
        /// <param name="objinfo">信息实体类</param>
        public int AddRestaurant(UserCommendRestaurantinfo objinfo)
        {
            // Replace is called on Address, RestName, ContactTel and ContactPerson, so all four
            // must be non-null; "Joe's" is stored as "Joe‘s". Other fields are passed on
            // unchanged.
            objinfo.Address = objinfo.Address.Replace("'", "‘");
            objinfo.RestName = objinfo.RestName.Replace("'", "‘");
            objinfo.ContactTel = objinfo.ContactTel.Replace("'", "‘");
            objinfo.ContactPerson = objinfo.ContactPerson.Replace("'", "‘");
            return Dal.AddRestaurant(objinfo);
        }


        /// <summary>
        /// 审核餐厅，并确定是否成功
        /// </summary>
        /// <param name="objinfo"></param>
        public int Auditing(UserCommendRestaurantinfo objinfo)
        {
            return Dal.Auditing(objinfo);
        }

        public UserCommendRestaurantinfo getinfo(int id)
        {
            return Dal.getinfo(id);
        }
    }
}
