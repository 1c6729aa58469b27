/*
 * Reads building-form rows through the stored procedure sp_buildingClass_get, either as a whole
 * table or as one row mapped into a BuildingClassInfo. Both methods add an @id parameter to the
 * shared SqlDataport before running the procedure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using sydania.IDAL;
using sydania.Model;
using sydania.Utility;
namespace sydania.DataProviders
{
    /// <summary>
    /// 针对表[buildingClass]的数据访问类
    /// 建筑形态
    /// </summary>
    public class BuildingClass : IBuildingClass
    {
        private SqlDataport dp = new SqlDataport();
        public DataTable GetTable()
        {
            DataTable result = null;
            // The list call sends @id as "0", while GetInfo sends a real id to the same procedure.
            dp.addParamenters("@id", "0");
            result = dp.execSPGetDataTable("[sp_buildingClass_get]");
            return result;
        }
        /// <summary>
        /// 取得单件
        /// </summary>
        /// <param name="buildingClassId"></param>
        /// <returns></returns>
        public BuildingClassInfo GetInfo(int buildingClassId)
        {
            BuildingClassInfo result = new BuildingClassInfo();
            DataRow dr = null;
            dp.addParamenters("@id", buildingClassId);
            dr = dp.execSPGetDataRow("[sp_buildingClass_get]");
            // With no row, the caller gets the default BuildingClassInfo rather than null.
            if (dr != null)
            {
                result.Id = Convert.ToInt32(dr["id"]);
                result.Name = dr["name"].ToString();
                result.Note = dr["note"].ToString();
            }
            return result;
        }
    }
}
