/*
 * Admin-side restaurant management: classes, bulletins, restaurant records, weekly and monthly top
 * lists, new-restaurant and map-top entries, comments, restaurant admins, recommendation flags,
 * signing contracts and restoring deleted restaurants. Every method hands its arguments to an
 * IAdminUser data-access object from DALFactory and returns that object's result unchanged. The
 * only work done here is parsing string ids to int in the sign-up methods, which throws on
 * non-numeric or null text before the data layer is reached.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using sydania.IDAL.admin;

namespace sydania.BLL.admin
{
	public class Restaurants
	{
		/// <summary>
		/// This is the same admin data-access interface that AdminUser uses, created once per
		/// instance; every restaurant method below calls through it.
		/// </summary>
		sydania.IDAL.admin.IAdminUser dal = sydania.DALFactory.DataAccess.CreateAdminUser();
		sydania.Utility.mySecurity ms = new sydania.Utility.mySecurity();

		public Restaurants()
		{
		}
		//根据RestClassID查询RestClassInfo
		public IList<sydania.Model.RestClassInfo> RestClassSelect(int RestClassID)
		{
			return dal.RestClassSelect(RestClassID);
		}
		//添加RestClassInfo
		public int RestClassAdd(sydania.Model.RestClassInfo Ri)
		{
			return dal.RestClassAdd(Ri);
		}
		//修改RestClassInfo
		public int RestClassUpdate(sydania.Model.RestClassInfo Ri)
		{
			return dal.RestClassUpdate(Ri);
		}
		//删除RestClassInfo
		public int RestClassDelete(sydania.Model.RestClassInfo Ri)
		{
			return dal.RestClassDelete(Ri);
		}
		//根据RestBulletinSelect查询
		public IList<sydania.Model.RestBulletinInfo> RestBulletinSelect(int RestBulletinID)
		{
			return dal.RestBulletinSelect(RestBulletinID);
		}
		//添加RestBulletinInfo
		public int RestBulletinAdd(sydania.Model.RestBulletinInfo RB)
		{
			return dal.RestBulletinAdd(RB);
		}
		//修改RestBulletinInfo
		public int RestBulletinUpdate(sydania.Model.RestBulletinInfo RB)
		{
			return dal.RestBulletinUpdate(RB);
		}
		//删除RestBulletinInfo
		public int RestBulletinDelete(sydania.Model.RestBulletinInfo RB)
		{
			return dal.RestBulletinDelete(RB);
		}
		//查询RestInfo
		public IList<sydania.Model.RestInfo> RestInfoSelect(int RestID, string RestName)
		{
			// RestID and RestName are both sent to the data layer, and no filtering or defaulting
			// happens here.
			return dal.RestInfoSelect(RestID, RestName);
		}
		//查询周排行信息
		public IList<sydania.Model.WeekTop10Info> WeekTopSelect(int RestID)
		{
			return dal.WeekTopSelect(RestID);
		}
		//修改周排行信息
		public int WeekTopUpdate(sydania.Model.WeekTop10Info WT)
		{
			return dal.WeekTopUpdate(WT);
		}
		//删除周排行信息
		public int WeekTopDelete(sydania.Model.WeekTop10Info WT)
		{
			return dal.WeekTopDelete(WT);
		}
		//查询月排行信息
		public IList<sydania.Model.MonthTop10Info> MonthTopSelect(int RestID)
		{
			return dal.MonthTopSelect(RestID);
		}
		//修改月排行信息
		public int MonthTopUpdate(sydania.Model.MonthTop10Info MT)
		{
			return dal.MonthTopUpdate(MT);
		}
		//删除月排行信息
		public int MonthTopDelete(sydania.Model.MonthTop10Info MT)
		{
			return dal.MonthTopDelete(MT);
		}
		//查询新店推荐信息
		public IList<sydania.Model.NewRestInfo> NewRestSelect(int RestID)
		{
			return dal.NewRestSelect(RestID);
		}
		// 查询餐厅推荐
		public sydania.Model.NewRestInfo NewRestSelectInfo(sydania.Model.NewRestInfo info)
		{
			// The NewRestInfo argument goes to the data layer, and the object it returns is handed
			// back as is.
			return dal.NewRestSelectInfo(info);
		}
		// 增加餐厅推荐样式
		public int NewRestAddStyle(sydania.Model.NewRestInfo info)
		{
			return dal.NewRestAddStyle(info);
		}
		//修改新店推荐信息
		public int NewRestUpdate(sydania.Model.NewRestInfo NI)
		{
			return dal.NewRestUpdate(NI);
		}
		//删除新店推荐信息
		public int NewRestDelete(sydania.Model.NewRestInfo NI)
		{
			return dal.NewRestDelete(NI);
		}
		//查询评论
		public IList<sydania.Model.ShopCommentsInfo> ShopCommentSelect(int AuditSign, string RestName)
		{
			return dal.ShopCommentSelect(AuditSign, RestName);
		}
		//修改评论
		public int ShopCommentUpdate(sydania.Model.ShopCommentsInfo SC)
		{
			return dal.ShopCommentUpdate(SC);
		}
		//删除评论
		public int ShopCommentDelete(sydania.Model.ShopCommentsInfo SC)
		{
			return dal.ShopCommentDelete(SC);
		}
		//修改RestInfo
		public int RestInfoUpdate(sydania.Model.RestInfo RI)
		{
			return dal.RestInfoUpdate(RI);
		}
		/// <summary>
		/// 更新餐厅排列方向
		/// </summary>
		public int RestRankUpdate(sydania.Model.RestInfo RI)
		{
			return dal.RestRankUpdate(RI);
		}
		//查询餐厅管理员
		public IList<sydania.Model.RestUserInfo> RestUserSelect(int restID)
		{
			return dal.RestUserSelect(restID);
		}
		//添加商家管理员
		public int RestUserAdd(sydania.Model.RestUserInfo RUI)
		{
			return dal.RestUserAdd(RUI);
		}
		//删除商家管理员
		public int RestUserDelete(sydania.Model.RestUserInfo RUI)
		{
			return dal.RestUserDelete(RUI);
		}
		//删除RestInfo
		public int RestInfoDelete(sydania.Model.RestInfo RI)
		{
			return dal.RestInfoDelete(RI);
		}
		//修改二级分类
		public int RestSClassUpdate(sydania.Model.RestInfo RI)
		{
			return dal.RestSClassUpdate(RI);
		}
		//更新餐厅状态
		public int RestStateUpdate(sydania.Model.RestInfo RI)
		{
			return dal.RestStateUpdate(RI);
		}
		//设置餐厅状态为“推荐本周餐厅”
		public int RestToWeek(sydania.Model.RestInfo RI)
		{
			return dal.RestToWeek(RI);
		}
		//设置餐厅状态为“推荐本月餐厅”
		public int RestToMonth(sydania.Model.RestInfo RI)
		{
			return dal.RestToMonth(RI);
		}
		//设置餐厅状态为“推荐新店”
		public int RestToNewRest(sydania.Model.RestInfo RI)
		{
			return dal.RestToNewRest(RI);
		}
		//当设置为推荐本周餐厅，推荐本月餐厅，推荐新店后重新编顺序
		public void UpdateWeekMonthNewOrder(int Sign)
		{
			dal.UpdateWeekMonthNewOrder(Sign);
		}
		//查询MapTop
		public IList<sydania.Model.RestMapTopInfo> RestMapTopSelect(int RestID)
		{
			return dal.RestMapTopSelect(RestID);
		}
		//更新MapTop
		public int RestMapTopUpdate(sydania.Model.RestMapTopInfo RMTI)
		{
			return dal.RestMapTopUpdate(RMTI);
		}
		//删除MapTop
		public int RestMapTopDelete(sydania.Model.RestMapTopInfo RMTI)
		{
			return dal.RestMapTopDelete(RMTI);
		}
		//设置餐厅状态为"餐厅推荐"
		public int RestToRestCommend(sydania.Model.RestInfo RI)
		{
			return dal.RestToRestCommend(RI);
		}
		//设置餐厅状态为“地图热门搜索”
		public int RestToRestMapTop(sydania.Model.RestInfo RI)
		{
			return dal.RestToRestMapTop(RI);
		}
		/**
		 *=============添加新商家操作===============
		 */
		/// <summary>
		/// 查询商家是否与平台签订了合约
		/// </summary>
		public int RestIsHaveSignUp(string restid)
		{
			// restid arrives as text and is parsed here: "12" becomes 12, while "", "12a" or null
			// throws before any query.
			return dal.RestIsHaveSignUp(int.Parse(restid));
		}
		/// <summary>
		/// 查询商家的签约信息
		/// </summary>
		public DataTable RestSignUpSelect(string restid)
		{
			// This uses the same int.Parse on restid, so non-numeric text throws instead of
			// returning an empty table.
			return dal.RestSignUpSelect(int.Parse(restid));
		}

		public int RestSignUpAdd(string restid, string userid, DateTime SignUpTime, float deduct, string SignUpContent, float GMoney, int adminID,string fallInDate,float platFormPayment,string startDate)
		{
			// restid and userid go through int.Parse, so either one being non-numeric throws
			// before any insert. fallInDate and startDate stay strings and go to the data layer
			// without any date check, while SignUpTime is already a DateTime.
			return dal.RestSignUpAdd(int.Parse(restid), int.Parse(userid), SignUpTime, deduct, SignUpContent, GMoney, adminID, fallInDate,platFormPayment,startDate);

		}

		public int RestSignUpUpdate(int historyId, string restid, string userid, DateTime SignUpTime, float deduct, string SignUpContent, float GMoney, int adminID, string fallInDate, float platFormPayment, string startDate)
		{
			// The parsing matches RestSignUpAdd, and historyId is passed through as given
			// alongside the parsed ids.
			return dal.RestSignUpUpdate(historyId,int.Parse(restid), int.Parse(userid), SignUpTime, deduct, SignUpContent, GMoney, adminID, fallInDate, platFormPayment, startDate);

		}

		/// <summary>
		/// 获取要恢复的商家限制的信息
		/// </summary>
		public DataTable RestDeletedInfoSelect(int restid)
		{
			// This takes the int id directly, unlike the sign-up methods above, so no parsing can
			// fail here.
			return dal.RestDeletedInfoSelect(restid);
		}
		/// <summary>
		/// 调用存储过程恢复已删除的商家信息
		/// </summary>
		public int RestInfoResume(int restid)
		{
			// The data layer's int result is returned unchanged, and restid is passed as an int
			// with no parsing.
			return dal.RestInfoResume(restid);
		}
	}
}
