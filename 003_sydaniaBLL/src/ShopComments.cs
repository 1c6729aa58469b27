/*
 * Business layer for shop reviews, where adding, deleting, auditing, listing and replying all pass
 * straight to one shared IShopComments object. The extra logic is the permission check. IsManager
 * returns -1 when no one is logged in; otherwise it loads the review and returns 1 or 0.
 * CheckManager turns that code into a redirect to the login page or a no-permission message. The
 * rule IsManager applies depends on whether restID is positive.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.Model;
using sydania.BLL;

namespace sydania.BLL
{	
	public class ShopComments
	{
		private readonly static sydania.IDAL.IShopComments dal = sydania.DALFactory.DataAccess.CreateShopComments();
		
		/// <summary>
		/// 增加点评
		/// </summary>
		public int Add(ShopCommentsInfo shopCommentsInfo)
		{
			return dal.Add(shopCommentsInfo);
		}

		/// <summary>
		/// 删除点评
		/// </summary>		
		public int Delete(ShopCommentsInfo shopCommentsInfo)
		{
			return dal.Delete(shopCommentsInfo);
		}
		
		/// <summary>
		/// 获取排行列表
		/// </summary>
		/// <returns></returns>
		public IList<ShopCommentsTopInfo> GetTopList()
		{
			return dal.GetTopList();
		}

		/// <summary>
		/// 点评审核
		/// </summary>
		public int Auditing(ShopCommentsInfo shopCommentsInfo)
		{	
			return dal.Auditing(shopCommentsInfo);
		}

		/// <summary>
		/// 获取店铺点评列表
		/// </summary>		
		public DataTableData GetTable(ShopCommentsInfo shopCommentsInfo,int pageSize,int page) {
            return dal.GetTable(shopCommentsInfo, pageSize, page);
			
		}

        public DataTableData GetTable(ShopCommentsInfo shopCommentsInfo, int pageSize, int page,int isAdmin)
        {
            // isAdmin is forwarded as an extra int to a separate data-layer overload, which the
            // three-argument GetTable above does not use.
            return dal.GetTable(shopCommentsInfo, pageSize, page, isAdmin);

        }


		/// <summary>
		/// 获取点评详情
		/// </summary>
		public ShopCommentsInfo GetInfo(ShopCommentsInfo shopCommentsInfo)
		{
			return dal.GetInfo(shopCommentsInfo);
		}

		/// <summary>
		///点评管理
		/// </summary>
		public void CheckManager(ShopCommentsInfo shopCommentsInfo)
		{
			// restID 0 selects the author rule in IsManager, so the current user must be the one
			// who wrote the review.
			CheckManager(shopCommentsInfo,0);
		}

		/// <summary>
		///点评管理
		/// </summary>
		public void CheckManager(ShopCommentsInfo shopCommentsInfo, int restID)
		{
			int isCheck= IsManager(shopCommentsInfo, restID);

			// On 1 nothing happens and the caller continues. On -1, Response.Redirect with a
			// single argument sends the browser to the login page and also ends the response.
			if (isCheck == -1)
			{
				HttpContext.Current.Response.Redirect("/Member/login.aspx");
			}
			else if (isCheck == 0)
			{
				SydaniaClass sydaniaClass = new SydaniaClass();
				// Location redirects and ends the response, as in Rest.CheckManger.
				sydaniaClass.Location("您没有管理权限");
			}
		}

		public int IsManager(ShopCommentsInfo shopCommentsInfo, int restID)
		{
			sydaniaUser doodiiuser = new sydaniaUser();
            if (doodiiuser.IsLogin() <= 0)
			{
				return -1;
			}
			
			ShopComments shopComments = new ShopComments();
			ShopCommentsInfo s = new ShopCommentsInfo();
			// The review is reloaded from the data layer through a new ShopComments that shares
			// the same static data object.
			s = shopComments.GetInfo(shopCommentsInfo);

			if (restID > 0)
			{
				// With a positive restID, the review only has to belong to that shop. For example,
				// restID 12 and a review whose ShopId is 12 gives 1 whatever the current user's id
				// is; a ShopId of 13 gives 0.
				if (s.ShopId == restID) 
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
			else
			{
				// With restID 0 or below, the current user's id must equal the review's UserId.
				// For example, user 7 on a review by user 7 gives 1, and on a review by user 8
				// gives 0.
				if (s.UserId != doodiiuser.getUserID()) 
				{
					return 0;
				}
				else 
				{
					return 1;
				}
			}
		}

        /// <summary>
        /// 获取商户点评总数量
        /// </summary>
        /// <param name="restID"></param>
        /// <returns></returns>
        public int GetCommentsAmount(int restID)
        {
            return dal.GetCommentsAmount(restID);
        }

        /// <summary>
        /// 获取商户某段时间内的点评数量
        /// </summary>
        /// <param name="restID">商户ID</param>
        /// <param name="Time">时间 Year：年内 Month：月内</param>
        /// <returns></returns>
        public int GetShopComments(int restID,string Time)
        {
            return dal.GetShopComments(restID, Time);
        }


		/// <summary>
		///商铺回复
		/// </summary>
		public int ReplyAdd(ShopCommentsInfo shopCommentsInfo)
		{
			return dal.ReplyAdd(shopCommentsInfo);

		}
	}
}
