/*
 * Reads food modes either for one restaurant, through the link table tbl_foodMode2Rest, or without
 * any restaurant filter. It also adds or removes a restaurant's link to a food mode. GetList
 * builds its entities from GetTable(int), and the parameterless GetTable delegates to GetTable(0);
 * GetInfo, AddInfo and Delete go directly to the shared SqlDataport. The sp field holds whatever
 * command text the last call built.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[ tbl_foodMode ]的数据访问类
    /// </summary>
    public class FoodMode : IFoodMode
    {
        private SqlDataport dp = new SqlDataport();
        string sp;
        /// <summary>
        /// 取得集合
        /// </summary>
        /// <returns></returns>
        public DataTable GetTable()
        {
            // Passing 0 takes the branch of GetTable(int) that lists every food mode with no
            // restaurant filter.
            return GetTable(0);
        }
        /// <summary>
        /// 取得饮食方式
        /// </summary>
        /// <param name="restId"></param>
        /// <returns></returns>
        public DataTable GetTable(int restId)
        {
            sp = "select a.name,a.id,a.note  from tbl_foodMode a,tbl_foodMode2Rest b where a.id=b.foodModeID";
            // Only a positive restId keeps the join and adds the restaurant filter; 0 or a
            // negative id replaces the whole statement with an unfiltered select. Example: restId
            // 5 gives "...where a.id=b.foodModeID and b.restID=5 order by a.id ".
            if (restId > 0)
            {
                sp = sp + " and b.restID=" + restId;
            }
            else
            {
                sp = "select a.name,a.id,a.note from tbl_foodMode a";
            }
            // This is appended after either branch, so both results come out ordered by food mode
            // id.
            sp += " order by a.id ";
            DataTable result = dp.getTableResult(sp);
            return result;
        }
        /// <summary>
        /// 取得集合
        /// </summary>
        /// <param name="restId">餐厅编号</param>
        /// <returns></returns>
        public IList<FoodModeInfo> GetList(int restId)
        {
            IList<FoodModeInfo> result = new List<FoodModeInfo>();
            DataTable dt = null;
            dt = GetTable(restId);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    result.Add(new FoodModeInfo());
                    result[i].FoodModeId = Convert.ToInt32(dt.Rows[i]["id"]);
                    result[i].Name = dt.Rows[i]["name"].ToString();
                    result[i].Note = dt.Rows[i]["note"].ToString();
                    // RestId is copied from the argument, not read from the row, so with restId 0
                    // every item carries RestId 0.
                    result[i].RestId = restId;
                }
            }
            return result;
        }
        /// <summary>
        /// 取得单件
        /// </summary>
        /// <param name="foodModeId"></param>
        /// <returns></returns>
        public FoodModeInfo GetInfo(int foodModeId)
        {
            sp = "select * from tbl_foodMode where id=" + foodModeId + " order by name ";
            // A plain select statement is handed to execSPGetDataRow. With no matching row, the
            // caller gets a FoodModeInfo with default values.
            DataRow dr = dp.execSPGetDataRow(sp);
            FoodModeInfo result = new FoodModeInfo();
            if (dr != null)
            {
                result.FoodModeId = int.Parse(dr["id"].ToString());
                result.Name = dr["name"].ToString();
                result.Note = dr["note"].ToString();
            }
            return result;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="foodMode">实体对象</param>
        /// <returns>1 成功</returns>
        public int AddInfo(FoodModeInfo foodMode)
        {
            sp = "sp_addFoodMode2Rest";
            dp.addParamenters("@foodModeID", foodMode.FoodModeId);
            dp.addParamenters("@restID", foodMode.RestId);
            dp.execSP(sp);
            // The outcome of execSP is not read; the method returns the constant 1.
            return 1;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="foodMode">实体对象</param>
        /// <returns>1 成功</returns>
        public int Delete(FoodModeInfo foodMode)
        {
            // Only the row linking this restaurant to this food mode is deleted; the tbl_foodMode
            // row itself stays.
            sp = "delete from tbl_foodMode2Rest where restID=" + foodMode.RestId + " and foodModeID=" + foodMode.FoodModeId;
            dp.ExeSql(sp);
            return 1;
        }
    }
}
