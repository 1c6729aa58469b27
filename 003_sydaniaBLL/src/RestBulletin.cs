/*
 * Business wrapper for shop notices and home-page notice categories that forwards every call
 * unchanged to one shared IRestBulletin object. A notice can be read three ways: as a DataRow from
 * a RestBulletinInfo filter, as a typed RestBulletinInfo by id, or inside a paged DataTableData.
 * The paged form is limited by page size, page number, and start and end dates given as strings.
 * Adding, deleting, changing the state and editing the content of a notice are separate calls.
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
	public class RestBulletin
	{
		private static readonly sydania.IDAL.IRestBulletin dal=sydania.DALFactory.DataAccess.CreateRestBulletin();

        #region 添加公告
		
		/// <summary>
		/// 添加公告
		/// </summary>
		public int Add(RestBulletinInfo restBullet)
		{
			return dal.Add(restBullet);
		}		
		#endregion

		#region 获取公告
		
		/// <summary>
		/// 获取公告
		/// </summary>
		public DataRow Get(RestBulletinInfo restBullet)
		{
			return dal.Get(restBullet);		
		}
		#endregion
				
		#region 获取公告
		
		/// <summary>
		/// 获取公告
		/// </summary>
		public DataTableData Get(RestBulletinInfo restBulletin, int pageSize, int page, string startDate, string endDate)
		{
			// The dates are passed as strings without parsing here, so their format must be one
			// the data layer accepts, and nothing in this method catches a bad value.
			return dal.Get(restBulletin,pageSize,page,startDate,endDate);		
		}
		#endregion

		public RestBulletinInfo GetInfo(int restBulletinId)
		{
			return dal.GetInfo(restBulletinId);
		}
				
		#region 删除公告
		
		/// <summary>
		/// 删除公告
		/// </summary>
		public int Delete(RestBulletinInfo restBullet)
		{
			return dal.Delete(restBullet);		
		}
		#endregion

		#region 修改公告状态
		
		/// <summary>
		/// 修改公告状态
		/// </summary>
		public int UpdateState(RestBulletinInfo restBullet)
		{
		    return dal.UpdateState(restBullet);			
		}
		#endregion

		#region 首页公告类别管理
		
		public DataTable RestBulletinClassGet(RestBulletinInfo info)
		{
			return dal.RestBulletinClassGet(info);		
		}

		public int RestBulletinClassDelete(RestBulletinInfo info)
		{
			return dal.RestBulletinClassDelete(info);		
		}

		public int RestBulletinClassAdd(RestBulletinInfo info)
		{
			return dal.RestBulletinClassAdd(info);		
		}

		/// <summary>
		/// 获取公告推荐
		/// </summary>
		public DataTable RestBulletinGetRestCommend(CommendRestParamters info)
		{
			// This takes the CommendRestParamters type used by Rest.GetCommendList, not a
			// RestBulletinInfo.
			return dal.RestBulletinGetRestCommend(info);		
		}
		#endregion

		#region 商家公告修改
		
		/// <summary>
		/// 商家公告修改
		/// </summary>
		public int UpdateBulletinInfo(RestBulletinInfo restBullet)
		{
		    // The content edit is separate from UpdateState, so changing a notice's text leaves
		    // the state change to a second call.
		    return dal.UpdateBulletinInfo(restBullet);			
		}
		#endregion

		/// <summary>
		/// 获取商家公告
		/// </summary>
		public DataTable GetRestBulletinByRestId(int restId)
		{
		    return dal.GetRestBulletinByRestId(restId);			
		}
	}
}
