/*
 * Handles menu categories for a restaurant: a check that a user manages the restaurant owning a
 * category, insertion, reading one category or a filtered list, and reordering. Every method adds
 * named parameters to the shared SqlDataport and then runs a stored procedure. The single-row read
 * and the list read both use sp_getMenuClass, with different parameter sets.
 */
using System;
using System.Data;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[ tbl_menuClass ]的数据访问类
    /// </summary>
    public class MenuClass : IMenuClass
    {
        #region sql
        /// <summary>
        /// Each method adds its parameters to this shared helper just before running its procedure,
        /// so the add calls and the exec call of one method belong together.
        /// </summary>
        private SqlDataport dp = new SqlDataport();
        string sp;
        #endregion

        /// <summary>
        /// 读取menuClassId的restId 对比 UserId管理的餐厅
        /// </summary>
        public bool IsRestManagerByMenuClassID(int MenuClassID, int userId)
        {
            //把menuClassId翻译成menuId 再翻译成restId 如果存在则返回对应功能 否则返回错误没有权限
            //脚本方式
            sp = @"[sp_isRestManagerByMenuClassID]";
            dp.addParamenters("@userID", userId);
            dp.addParamenters("@menuClassID", MenuClassID);
            bool result;
            // The procedure's scalar decides access: any value above 0 grants it, while 0 or a
            // negative value denies it.
            int i = dp.execSPScalar(sp);
            if (i > 0)
                result = true;
            else
                result = false;
            return result;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="menuClassInfo">实体对象</param>
        /// <returns>1 成功</returns>
        public int AddInfo(MenuClassInfo menuClassInfo)
        {
            sp = "[sp_MenuClass_add]";
            dp.addParamenters("@id", menuClassInfo.MenuClassId);
            dp.addParamenters("@restID", menuClassInfo.RestId);
            dp.addParamenters("@name", menuClassInfo.Name);
            dp.addParamenters("@isDeliver", menuClassInfo.IsDeliver);
            dp.addParamenters("@note", menuClassInfo.Note);
            dp.addParamenters("@orderNumber", menuClassInfo.OrderNumber);
            // IsReserve is sent as its string form, while the other numeric fields are passed as
            // values.
            dp.addParamenters("@isReserve", menuClassInfo.IsReserve.ToString());
            dp.execSP(sp);
            return 1;
        }
        /// <summary>
        /// 取得单件
        /// </summary>
        /// <param name="menuClass">实体对象</param>
        /// <returns></returns>
        public MenuClassInfo GetInfo(MenuClassInfo menuClass)
        {
            sp = "sp_getMenuClass";
            dp.addParamenters("@menuClassId", menuClass.MenuClassId);
            // The passed object is filled in place and returned. If no row comes back, it is
            // returned unchanged and keeps whatever the caller set.
            DataRow dr = dp.execSPGetDataRow(sp);
            if (dr != null)
            {
                menuClass.MenuClassId = Convert.ToInt32(dr["id"]);
                menuClass.RestId = Convert.ToInt32(dr["RestId"]);
                menuClass.Name = dr["name"].ToString();
                menuClass.IsDeliver = Convert.ToInt32(dr["isDeliver"]);
                menuClass.Note = dr["note"].ToString();
                menuClass.OrderNumber = Convert.ToInt32(dr["OrderNumber"]);
                menuClass.IsReserve = Convert.ToInt32(dr["isReserve"]);
            }
            return menuClass;
        }
        /// <summary>
        /// 取得菜类集合
        /// </summary>
        /// <param name="menuClass">实体对象</param>
        /// <returns>DataTable对象</returns>
        public DataTable GetTable(MenuClassInfo menuClass)
        {
            sp = "sp_getMenuClass";
            // This uses the same procedure as GetInfo, but with restaurant, user, delivery and
            // reservation filters instead of @menuClassId, so it returns a table of categories.
            dp.addParamenters("@restID", menuClass.RestId);
            dp.addParamenters("@userID", menuClass.UserId);
            dp.addParamenters("@isDeliver", menuClass.IsDeliver);
            dp.addParamenters("@IsReserve", menuClass.IsReserve.ToString());
            DataTable dt = dp.execSPGetDataTable(sp);
            return dt;
        }
        /// <param name="menuClass"></param>
        /// <param name="operation">操作码 ；U;上调,p:下调,n:是否为默认,I:排序</param>
        /// <returns></returns>
        public int Manage(MenuClassInfo menuClass, String operation)
        {
            sp = "sp_ManageMenuClass ";
            dp.addParamenters("@id", menuClass.MenuClassId);
            dp.addParamenters("@userID", menuClass.UserId);
            dp.addParamenters("@operation", operation);
            // The scalar from sp_ManageMenuClass is passed straight back; this method does not
            // interpret it.
            return dp.execSPScalar(sp);
        }
    }
}
