/*
 * Business wrapper for menu items that forwards every call to one shared IMenuTable object without
 * changing arguments or results. Listings come in three shapes: a paged DataTableData; a full
 * DataTable with the same shop, class, keyword and sort filters; and a typed MenuTableList paged
 * from a MenuTableInfo filter.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.IDAL;
using sydania.DALFactory;
using sydania.Model;
using sydania.Utility;

namespace sydania.BLL
{
	public class MenuTable
	{
		private static readonly sydania.IDAL.IMenuTable dal=sydania.DALFactory.DataAccess.CreateMenuTable();

		#region 增加菜单
		
		/// <summary>
		/// 增加菜单
		/// </summary>
		public int AddInfo(MenuTableInfo menuTableInfo)
		{
			return dal.AddInfo(menuTableInfo);	
		}		

		#endregion

	    #region 获取菜单

		/// <summary>
		/// 获取菜单
		/// </summary>
		public MenuTableInfo GetInfo(MenuTableInfo menuTableInfo)
		{
			return dal.GetInfo(menuTableInfo);		
		}  

		#endregion

	    #region 获取分页列表
		
		/// <summary>
		/// 获取Table
		/// </summary>
		public DataTableData GetPageData(int restId, int classId, string keyWord, int sort, int pageSize, int currentPage)
		{
		    // Arguments are forwarded in the order they arrive, with pageSize before currentPage,
		    // so swapping them at a call site changes the page returned.
		    return dal.GetPageData(restId,classId,keyWord,sort,pageSize,currentPage);			
		}

		#endregion

	    #region 获取菜单列表
		
		/// <summary>
		/// 获取菜单列表
		/// </summary>
		public DataTable GetTable(int restId, int classId, string keyWord, int sort)
		{
			return dal.GetTable(restId,classId,keyWord,sort);		
		}

		#endregion

		#region 挑选菜单
		/// <summary>
		/// 挑选菜单
		/// </summary>
		/// <param name="info"></param>
		/// <param name="pageIndex"></param>
		/// <param name="pageSize"></param>
		/// <returns></returns>
		public MenuTableList GetList(MenuTableInfo info, int pageIndex, int pageSize)
		{
			// The parameter order here is pageIndex then pageSize, which is the reverse of
			// GetPageData.
			return dal.GetList(info, pageIndex, pageSize);
		}
		#endregion

		#region 获取菜单一维价格数组
		public float[] GetPriceList(MenuTableInfo info)
		{
			return dal.GetPriceList(info);
		}
		#endregion

        #region 菜单管理

		/// <summary>
		/// 菜单管理
		/// </summary>
		public int Manage(int menuTableId,int userId,string operation)
		{
		    // The user id and operation string go to the data layer as given, and this method
		    // makes no login or ownership check.
		    return dal.Manage(menuTableId,userId,operation);		
		}

		#endregion
	}
}
