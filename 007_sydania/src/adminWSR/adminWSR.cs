/*
 * Exposes SOAP web methods for the admin back office. Each method takes an administrator name and
 * password, puts them into a SystemUser, and passes it with any filters to the AdminWSR business
 * class, returning that call's count or DataSet. Most methods reuse the instance fields
 * adminWSRClass and userInfo, overwriting Name and Password on every call. GetCancelOrderList,
 * GetRestSignUp and GetRestSignUpCount build a local SystemUser instead, and the two bulletin
 * methods create their own AdminWSR. Only adminLogin does a check of its own, an optional
 * caller-IP check, before delegating.
 */
using System.Web;

using System.Web.Services;

using sydania.BLL;

using sydania.Model;

using MelriRixDecrypt;

using sydania.Utility;

using System.Data;



namespace adminWSR

{
    /// <summary>

    /// adminWSR 的摘要说明

    /// </summary>

    [WebService(Namespace = "http://tempuri.org/")]

    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    public class adminWSR : System.Web.Services.WebService

    {

        /// <summary>
        /// Business object that every method delegates to, except the two bulletin-count methods,
        /// which create their own.
        /// </summary>
        AdminWSR adminWSRClass = new AdminWSR();

        /// <summary>
        /// Credentials holder shared by most methods; each one sets Name and Password before
        /// passing it on, so values from an earlier call are not reused.
        /// </summary>
        SystemUser userInfo = new SystemUser();

        public adminWSR()

        {

            

        }



        //-------------------	adminLogin ------------------------------

        //功    能:		商家管理员登录

        //参    数:		userName  管理名

        //				password  用户密码

        //返    回:		整型

        //-1            用户名不存在

        //-2            密码错误

        //-3            商家尚未激活，请等待系统管理员激活你的账号

        //-4            商家已被禁用，暂时不能登录！请联系系统管理员！

        //-5            你所属的商家正在等待审批

        //-6            你所属的商家审批未通过,请等待重新审批

        //-7            你所属的商家已被禁用!请联系系统管理员

        //			    大于0登录成功返回用户ID
        [WebMethod]

        public int adminLogin(string userName, string password)

        {

            int intRes = 0;//返回结果
            //检查管理员IP
            string adminKey = Global.GetApp("adminKey");
            // The IP check applies only when the adminKey application setting is non-empty;
            // otherwise the caller's address is not checked before the credentials go to AdminWSR.
            if (adminKey.Length > 0)
            {
                if (adminWSRClass.ValidateAdminIP(HttpContext.Current.Request.UserHostAddress) == false)
                {
                    // An address rejected by ValidateAdminIP returns -3, the same value listed
                    // above for an inactive shop, so a caller cannot tell the two apart from the
                    // result.
                    intRes = -3;
                    return intRes;
                }
            }
            userInfo.Name = userName;

            userInfo.Password = password;

            // Otherwise the result is whatever AdminWSR.adminLogin returns: one of the negative
            // codes listed above, or the user ID.
            intRes = adminWSRClass.adminLogin(userInfo);
            return intRes;

        }
        [WebMethod]
        public int order_getAmountFromState(string userName, string password, int state)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            // The state filter is passed through unchanged, along with the name and password in
            // the same SystemUser.
            int intRet = adminWSRClass.order_getAmountFromState(userInfo, state);



            return intRet;

        }

        [WebMethod]
        //-------------------	shopComments_getFromState ------------------------------

        //功    能:		获得评论数量

        public int shopComments_getFromState(string userName, string password)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            // Unlike the other count methods, the state sent to AdminWSR is fixed at -72 rather
            // than taken from the caller.
            int restState = -72;
            int intRet = adminWSRClass.shopComments_getFromState(userInfo,restState);//获得数量信息



            return intRet;

        }

        [WebMethod]
        //-------------------	question_getAmountFromState ------------------------------

        //功    能:		根据状态获得问答数量
        //返    回:		问答数量
        //-1			无效用户

        public int question_getAmountFromState(string userName, string password, int state)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            int intRet = adminWSRClass.question_getAmountFromState(userInfo,state);//获得数量信息

            

            return intRet;

        }

        [WebMethod]
        //-------------------	shopComments_getAmountFromAuditing ------------------------------

        //功    能:		根据审核状态获得评论数量
        //返    回:		评论数量
        //-1			无效用户

        public int shopComments_getAmountFromAuditing(string userName, string password, int auditing)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            int intRet = adminWSRClass.shopComments_getAmountFromAuditing(userInfo, auditing);//获得数量信息



            return intRet;

        }

        [WebMethod]
        public DataSet order_get(string userName, string password, string startDate, string endDate, int restID, int orderState,string restName)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            // Arguments are reordered for AdminWSR.order_get: restName comes before the dates, and
            // the fixed values 0, 1 and -1 fill positions this web method does not expose.
            DataSet ds = adminWSRClass.order_get(userInfo, restID, 0, restName, startDate, endDate, orderState, 1, -1);



            return ds;

        }


        [WebMethod]
        //-------------------	moonCakeOrderArray_getCount ------------------------------

        //功    能:		获得系统月饼列表数量
        //返    回:		整型

        public int moonCakeOrderArray_getCount(string userName, string password, int state)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            int intRet = adminWSRClass.moonCakeOrderArray_getCount(userInfo,state);//获得月饼列表数量



            return intRet;

        }

        [WebMethod]
        //-------------------	moonCakeOrderT_getCount ------------------------------

        //功    能:		获得系统月饼订单数量
        //返    回:		整型

        public int moonCakeOrderT_getCount(string userName, string password, int state)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            int intRet = adminWSRClass.moonCakeOrderT_getCount(userInfo, state);//获得月饼订单数量



            return intRet;

        }



        [WebMethod]
        //-------------------	siteMenuOrder_getCount ------------------------------

        //功    能:		获得商家订餐数量
        //返    回:		整型

        public int siteMenuOrder_getCount(string userName, string password, int state)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

            int intRet = adminWSRClass.siteMenuOrder_getCount(userInfo, state);//获得商家订餐数量



            return intRet;

        }


        [WebMethod]
        //-------------------	systemGetCount ------------------------------

        //功    能:		获得系统订单、评论、问答及配送订单数量

        public System.Data.DataSet systemGetCount(string userName, string password)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

             // Returns AdminWSR's DataSet directly, with no filter beyond the credentials.
             return adminWSRClass.systemGetCount(userInfo);//获得系统各项数量
        }

        [WebMethod]       
        //-------------------	restBulletinGetNewAmount ------------------------------

        //功    能:		商家通告实时提醒：获得新通告

        public int restBulletinGetNewAmount(string userName, string password)
        {
            userInfo.Name = userName;
            userInfo.Password = password;
            // Both bulletin methods call restBulletinGetAmount and differ only in the
            // RestBulletinInfo filter they build; this one counts unreviewed bulletins that are
            // not deleted.
            sydania.Model.RestBulletinInfo bulletInfo = new sydania.Model.RestBulletinInfo();
            bulletInfo.State = 0;//未审核的
            bulletInfo.IsRead = -100;//全部
            bulletInfo.IsDelete = "0";//未删除
            sydania.BLL.AdminWSR bll = new sydania.BLL.AdminWSR();
            return bll.restBulletinGetAmount(userInfo, bulletInfo);
        }
        [WebMethod]
        //-------------------	restBulletinGetDeletedAmount ------------------------------

        //功    能:		商家通告实时提醒：获得商家删除审核的未读数量

        public int restBulletinGetDeletedAmount(string userName, string password)
        {
            userInfo.Name = userName;
            userInfo.Password = password;
            // The counterpart filter selects reviewed bulletins that carry the deleted flag and
            // have IsRead 0.
            sydania.Model.RestBulletinInfo bulletInfo = new sydania.Model.RestBulletinInfo();
            bulletInfo.State = 1;//已审核的
            bulletInfo.IsDelete = "1";//已经删除标志
            bulletInfo.IsRead = 0;
            sydania.BLL.AdminWSR bll = new sydania.BLL.AdminWSR();
            return bll.restBulletinGetAmount(userInfo, bulletInfo);
        }

        [WebMethod]
        //-------------------	Register_get ------------------------------

        //功    能:		得到管理员后台用户注册管理根据条件查询

        public System.Data.DataSet Register_get(string userName, string password,string email,int pass,string  startDate, string endDate, int pageSize, int pageIndex)
        {

            userInfo.Name = userName;

            userInfo.Password = password;

           // Search criteria travel in a separate UserInfo, so the admin credentials in userInfo
           // stay apart from the registered-user filters (email, pass flag, date range, paging).
           UserInfo  userModel=new UserInfo();
           userModel.Email = email;
           userModel.Pass = pass;//是否审核	
           userModel.StartTime = startDate;				
		   userModel.EndTime = endDate;	
            userModel.PageSize = pageSize;
            userModel.PageIndex = pageIndex;

            return adminWSRClass.GetRegisterUserList1(userInfo,userModel);

        }
        [WebMethod]

        public System.Data.DataSet GetCancelOrderList(string userName, string password, string startDate, string endDate, int state)
        {
            // A local SystemUser hides the userInfo field, so this method never touches the shared
            // instance.
            SystemUser userInfo = new SystemUser();

            userInfo.Name = userName;

            userInfo.Password = password;
            ObjOrderParam condition = new ObjOrderParam();
            condition.StartDate = startDate;
            condition.EndDate = endDate;
            condition.PageIndex = 1;
            // Paging is fixed at page 1 with size 0, and the caller chooses only the dates and
            // state; condition.OrderInfo must already be non-null after construction for the state
            // assignment to succeed.
            condition.PageSize = 0;
            condition.OrderInfo.State = state;
            DataSet ds = adminWSRClass.GetOrderCancelList(userInfo, condition);

            return ds;

        }

        [WebMethod]
        /// <summary>
        /// 加载可报名的餐厅列表
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetRestSignUp(string userName, string password, string restName,int type)
        {
            // Same local-credentials pattern; restName and type pass straight through.
            SystemUser userInfo = new SystemUser();
            userInfo.Name = userName;
            userInfo.Password = password;
            DataSet ds = adminWSRClass.GetRestSignUp(userInfo, restName,type);

            return ds;
        }

        [WebMethod]
        /// <summary>
        /// 加载可报名的餐厅的数量
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetRestSignUpCount(string userName, string password)
        {
            SystemUser userInfo = new SystemUser();
            userInfo.Name = userName;
            userInfo.Password = password;
            // The count comes back as a DataSet from AdminWSR rather than as an int.
            DataSet ds = adminWSRClass.GetRestSignUpCount(userInfo);

            return ds;
        }
    }

}
