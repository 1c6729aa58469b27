using System;
using sydania.DALFactory;
using sydania.IDAL;
using sydania.Model;

namespace sydania.BLL
{
    /// <summary>
    /// 我收藏的餐厅 BLL
    /// </summary>
    public class UserRestCollect
    {
        /// <summary>
        /// Each object creates its own data-access instance, and every method forwards to it
        /// unchanged.
        /// </summary>
        private IUserRestCollect _DAL = DataAccess.CreateUserRestCollect();

        /// <summary>
        /// 添加用户收藏餐厅
        /// </summary>
        /// <param name="objInfo">用户收藏餐厅实体类</param>
        /// <returns>返回是否插入成功</returns>
        public bool Append(UserRestCollectInfo objInfo)
        {
            // Append and Update report only success or failure as a bool. No failure reason is
            // exposed here.
            return _DAL.Append(objInfo);
        }

        /// <summary>
        /// 获取用户收藏餐厅列表
        /// </summary>
        /// <param name="objParams">用户收藏餐厅参数类</param>
        /// <returns>用户收藏餐厅列表</returns>
        public UserRestCollectListInfo GetList(UserRestCollectParamsInfo objParams)
        {
            return _DAL.GetList(objParams);
        }

        /// <summary>
        /// 获取指定用户收藏餐厅记录详情
        /// </summary>
        /// <param name="Id">指定编号</param>
        /// <returns>用户收藏餐厅实体类</returns>
        public UserRestCollectInfo GetInfo(Int32 Id)
        {
            return _DAL.GetInfo(Id);
        }

        /// <summary>
        /// 修改用户收藏餐厅
        /// </summary>
        /// <param name="objInfo">用户收藏餐厅实体类</param>
        /// <returns>返回是否修改成功</returns>
        public bool Update(UserRestCollectInfo objInfo)
        {
            return _DAL.Update(objInfo);
        }
    }
}
