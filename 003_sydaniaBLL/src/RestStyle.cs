/*
 * Business wrapper for shop display styles. It reads one style or a table of them, changes a
 * shop's style, adds and reviews style recommendations, and produces a recommendation report. Each
 * method forwards its RestStyleInfo unchanged to a single static IRestStyle object and returns the
 * result without checks.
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
	public class RestStyle
	{
		private readonly static sydania.IDAL.IRestStyle dal = sydania.DALFactory.DataAccess.CreateRestStyle();

		#region 获取商家风格详情
		
		/// <summary>
		/// 获取商家风格详情
		/// </summary>
		public RestStyleInfo GetInfo(RestStyleInfo info) 
		{
			return dal.GetInfo(info);	
		}

		#endregion

	    #region 获取商家风格

		/// <summary>
		/// 获取商家风格
		/// </summary>
		public DataTable GetTable(RestStyleInfo info) 
		{
			return dal.GetTable(info);			
		}
		#endregion

		#region 商家修改风格
		
		/// <summary>
		/// 商家修改风格
		/// </summary>
		public int RestStyleUpdate(RestStyleInfo info)
		{
		    return dal.RestStyleUpdate(info);			
		}
		#endregion

		#region 商家风格推荐添加
		
		/// <summary>
		/// 商家风格推荐
		/// </summary>
		public int RestStyleCollectionsAdd(RestStyleInfo info)
		{
		    return dal.RestStyleCollectionsAdd(info);			
		}
		#endregion

		#region 商家风格推荐审核
		
		/// <summary>
		/// 商家风格推荐审核
		/// </summary>
		public int RestStyleCollectionsUpdate(RestStyleInfo info)
		{
		    // Adding and reviewing go through separate data-layer calls, so the RestStyleInfo
		    // passed here must carry whatever the review update needs. Nothing is validated in
		    // this method.
		    return dal.RestStyleCollectionsUpdate(info);			
		}		
		#endregion

		#region 餐厅风格推荐统计	
		
		/// <summary>
		/// 餐厅风格推荐统计
		/// </summary>
		public DataTable RestStyleReport()
		{
		    return dal.RestStyleReport();			
		}
		
		#endregion
	}
}
