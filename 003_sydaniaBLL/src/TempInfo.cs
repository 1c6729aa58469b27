/*
 * Business layer that keeps order data in the database between requests. Saving, reading and
 * changing state each forward the model object to one call on the ITempInfo object from
 * DataAccess.CreateTempInfo.
 */
using sydania.IDAL;
using sydania.DALFactory;

namespace sydania.BLL
{
    /// <summary>
    /// 临时信息（订单数据暂存在数据库中，代替Cookie）
    /// </summary>
    public class TempInfo
    {
        private ITempInfo dal = DataAccess.CreateTempInfo();

        /// <summary>
        /// 保存临时信息
        /// </summary>
        public int Add(sydania.Model.TempInfo info)
        {
            return dal.Add(info);
        }

        /// <summary>
        /// 获取临时信息，没有时返回null
        /// </summary>
        public sydania.Model.TempInfo GetInfo(sydania.Model.TempInfo info)
        {
            return dal.GetInfo(info);
        }

        /// <summary>
        /// 修改临时信息的状态
        /// </summary>
        public int updateState(sydania.Model.TempInfo info)
        {
            return dal.updateState(info);
        }
    }
}
