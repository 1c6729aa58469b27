/*
 * Business wrapper for menu categories: add, fetch, list, and a Manage call whose operation string
 * passes through to the data layer. Its only logic of its own is the manager check. That check
 * resolves the current user through sydaniaUser and queries the data layer only once a login is
 * found. The second overload skips the login lookup and uses a user id supplied by the caller.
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
	public class MenuClass
	{
		private static readonly sydania.IDAL.IMenuClass dal=sydania.DALFactory.DataAccess.CreateMenuClass();

		#region 判断用户是否点评管理员

		/// <summary>
		/// 判断用户是否点评管理员
		/// tue是管理员，否则为非管理员
		/// </summary>
		public bool IsRestManagerByMenuClassID(int MenuClassID)
		{
			bool tue=false;
			sydaniaUser user=new sydaniaUser();
			// An IsLogin value of zero or below counts as not logged in, so the method returns
			// false without any database call.
			if (user.IsLogin() <= 0)
			{	
				tue=false;
			}
			else
			{
				tue=dal.IsRestManagerByMenuClassID(MenuClassID,user.getUserID());
			}

			return tue;
		}

		/// <summary>
		/// No login check is made here, so the caller is responsible for supplying a real user id.
		/// </summary>
		public bool IsRestManagerByMenuClassID(int MenuClassID, int userId)
		{
			return dal.IsRestManagerByMenuClassID(MenuClassID, userId);
		}

        #endregion

		#region 增加菜单类名
		
		/// <summary>
		/// 增加菜单类名
		/// </summary>
		public int AddInfo(MenuClassInfo menuClassInfo)
		{
			return dal.AddInfo(menuClassInfo);
		}		

		#endregion

	    #region 获取菜单类名
			
		/// <summary>
		/// 获取菜单类名
		/// </summary>
		public MenuClassInfo GetInfo(MenuClassInfo menuClassInfo)
		{
			return dal.GetInfo(menuClassInfo);
		}

        #endregion

        #region 获取菜单类名表
		
		/// <summary>
		/// 获取菜单类名表
		/// </summary>
		public DataTable GetTable(MenuClassInfo menuClassInfo)
		{
			return  dal.GetTable(menuClassInfo);		
		}

		#endregion

        #region 管理菜单类名
		
		/// <summary>
		/// 管理菜单类名
		/// </summary>
		public int Manage(MenuClassInfo menuClassInfo, string operation)
		{
		    // The operation string is not checked here, and its accepted values are whatever the
		    // data layer recognises.
		    return dal.Manage(menuClassInfo,operation);		
		}

		#endregion
	}
}
