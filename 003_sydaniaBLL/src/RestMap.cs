/*
 * Business-layer access to map markers for a restaurant, backed by one static IRestMap shared by
 * all instances. Adding builds a RestMapInfo from the arguments and reduces the data layer's
 * result to 1 or 0; the two reads return the marker either as an object or as a DataTable.
 */
using System.Data;


using sydania.DataProviders;//数据提供层

using sydania.Model;
using sydania.IDAL;
using sydania.DALFactory;
using sydania.Utility;


namespace sydania.BLL
{
	/// <summary>
	/// 地图标记类
	/// </summary>
	public class RestMap
	{
        private static readonly IRestMap dal = DataAccess.CreateRestMap();

        /// <summary>
        /// 添加
        /// ajax 
        /// </summary>
        /// <returns></returns>
        [Ajax.AjaxMethod]
        public int AddInfo(int restID,string mapCity, int mapX, int mapY)
        {
            RestMapInfo myInfo = new RestMapInfo();
            myInfo.RestID = restID;
            myInfo.MapCity = mapCity;
            myInfo.MapX = mapX;
            myInfo.MapY = mapY;
            int myInt =dal.AddInfo(myInfo);
            // Any positive result becomes 1 and zero or negative becomes 0, e.g. 37 gives 1 and -1
            // gives 0.
            myInt = myInt > 0 ? 1 : 0;
            return myInt;
        }

        /// <summary>
        /// 获取地图信息
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns></returns>
        public RestMapInfo GetInfo(int restID)
        {
            RestMapInfo myInfo = new RestMapInfo();
            // The freshly made object is replaced, so the caller gets exactly what dal.GetInfo
            // returns.
            myInfo = dal.GetInfo(restID);
            return myInfo;
        }
        /// <summary>
        /// 获取地图信息(DataTable格式)
        /// ajax 
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns></returns>
        [Ajax.AjaxMethod]
        public DataTable GetInfoTable(int restID)
        {
            return dal.GetInfoTable(restID);
        }

    }
}
