/*
 * Business layer for gift categories. Add-or-modify, delete and lookup each forward their
 * arguments to one call on the IGiftClass object from DataAccess.CreateGiftClass, with no checks
 * here.
 */
using System.Data;
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    /// <summary>
    /// 礼品类别
    /// </summary>
    public class GiftClass
    {
        private IGiftClass dal = DataAccess.CreateGiftClass();

        /// <summary>
        /// 添加（修改）礼品类别
        /// </summary>
        public int AddGiftClass(string name, int id)
        {
            return dal.AddGiftClass(name, id);
        }

        /// <summary>
        /// 删除礼品类别
        /// </summary>
        public int DelGift(int id)
        {
            return dal.DelGift(id);
        }

        /// <summary>
        /// 获取礼品类别
        /// </summary>
        public DataTable GetClass(int id)
        {
            return dal.GetClass(id);
        }
    }
}
