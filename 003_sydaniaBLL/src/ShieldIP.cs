/*
 * Checks the current request's IP address against the block list through the data layer. When it
 * matches, it calls Location on a new SydaniaClass with a blocked-IP message. Adding or deleting
 * an address writes through the data layer and then reloads the whole table into HttpRuntime.Cache
 * under the key SheildIP_Table.
 */
using System;
using System.Data;
using System.Web;
using sydania.IDAL;
using sydania.Utility;
using sydania.DALFactory;

namespace sydania.BLL
{
	
	/// <summary>
    /// 屏蔽IP信息的类
	/// </summary>
	public static class ShieldIP
	{
		#region constructor
		public static void Shield()
		{
			int result = ShieldIPFind(Global.IPAddress);
			// Any positive count, such as 1, counts as blocked. A count of 0 lets the request
			// carry on.
			if (result > 0)
			{						
				new sydania.BLL.SydaniaClass().Location("您的IP已经被屏蔽！");
			}					
		    
		}
		/// <summary>
		/// Built once by DataAccess.CreateShield and shared by every static method of the class.
		/// </summary>
		private static readonly sydania.IDAL.IShield dal = DataAccess.CreateShield();							
        #endregion constructor
        #region 对数据操作方法

        #region ShieldIPFind

        /// <summary>
        /// 根据IP地址作搜索,并返回记录条数
        /// </summary>
        /// <param name="IP">IP地址</param>
        /// <returns>int</returns>
        private static int ShieldIPFind(string IP)
        {
            DataTable dt = null;
            dt = (DataTable)MyCache.Get("SheildIP_Table");
            
	        // When the key is absent the table is reloaded into the cache, but the count returned
	        // below still comes from the data-layer query.
	        if (dt == null)
	        {
		        ShieldIPCacheInsert();
	        }


            return dal.ShieldIPFind(IP);
            
        }
        #endregion ShieldIPFind
       
        #region ShieldIPGetTable

        /// <summary>
        /// 获得屏蔽IP表（完整结构）
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable ShieldIPGetTable()
        {
            return dal.ShieldIPGetTable();

        }
        #endregion ShieldIPGetTable

        #region ShieldIPAdd

        /// <summary>
        /// 增加一条屏蔽IP数据
        /// </summary>
        /// <param name="IP">IP地址</param>
        public static void ShieldIPAdd(string IP)
        {
            dal.ShieldIPAdd(IP);
			ShieldIPCacheInsert();

        }
        #endregion ShieldIPAdd
        
        #region ShieldIPDelete

        /// <summary>
        /// 根据IP地址删除一条屏蔽IP数据
        /// </summary>
        /// <param name="IP">IP地址</param>        
        public static void ShieldIPDelete(string IP)
        {
            dal.ShieldIPDelete(IP);
            ShieldIPCacheInsert();
        }
        #endregion ShieldIPDelete

		#region ShieldIPCacheInsert

		private static void ShieldIPCacheInsert()
		{
			DataTable dt = null;
			dt = dal.ShieldIPGetTable();
			// Absolute expiry one year ahead with TimeSpan.Zero as the sliding value. The entry is
			// renewed by ShieldIPAdd, by ShieldIPDelete, or by the reload above once the key is
			// gone.
			HttpRuntime.Cache.Insert("SheildIP_Table", dt, null, DateTime.Now.AddDays(365), TimeSpan.Zero);
		}
		#endregion ShieldIPCacheInsert

		#endregion 对数据操作方法

	}
}
