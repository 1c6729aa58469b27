/*
 * Exposes SOAP web methods for shop users; each method that needs credentials puts the caller's
 * name and password into the shared UserInfo field and delegates to the UserManageWSR business
 * class. userLogin first requires the HintSystem module to be licensed through LicenceHelper.
 * GetIsAddW answers straight from LicenceHelper without any credentials.
 */
using System.Web;

using System.Web.Services;

using sydania.BLL;

using sydania.Model;

using LicenceHelper = MelriRixDecrypt.LicenceHelper;



namespace userManageWSR

{
    /// <summary>

    /// userManageWSR 的摘要说明

    /// </summary>

    [WebService(Namespace = "http://tempuri.org/")]

    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    

public class userManageWSR : System.Web.Services.WebService {

    UserManageWSR userManageWSRClass = new UserManageWSR();

    /// <summary>
    /// Shared credentials holder; each method that uses it sets UserName and Password before
    /// passing it on.
    /// </summary>
    UserInfo userInfo = new UserInfo();

    public userManageWSR () {

        

    }



    //-------------------	userLogin ------------------------------

    //功    能:		商家用户注册登录

    //参    数:		userName  管理名

    //				password  用户密码

    //返    回:		整型

    //				-1		  用户名不存在

    //				-2		  密码错误

    //				-3		  未激活

    //				-4		  被禁用

    //              -5        对不起，你所属的商家正在等待审批!
    //              -6        对不起，你所属的商家审批未通过,请等待重新审批!
    //              -7        对不起，你所属的商家已被禁用!请联系系统管理员!
    //			    大于0	  登录成功返回用户ID  
    [WebMethod]

    public int userLogin(string name,string password)

    {
        // Without the HintSystem licence the method returns 0, which matches neither a negative
        // error code nor a positive user ID, and no login is attempted.
        if (!LicenceHelper.PermissionsSettings.IsAuthorizating(LicenceHelper.Module.HintSystem))
        {
            return 0;
        }
        userInfo.UserName = name;

        userInfo.Password = password;

        int intRes = userManageWSRClass.userLogin(userInfo);

        return intRes;

    }

    [WebMethod]
    //-------------------	order_getAmountFromState ------------------------------

            //功    能:		根据订单状态获得用户查看订单数量
            //返    回:		订单数量
            //-1			无效用户

    public int order_getAmountFromState(string userName,string password, int state)
    {

        userInfo.UserName = userName;

        userInfo.Password = password;

        int intRet = userManageWSRClass.order_getAmountFromState(userInfo,state);//获得数量信息



        return intRet;

    }

    [WebMethod]
    //-------------------	ShopComments_getAmountFromAuditing ------------------------------

    //功    能:		根据审核状态获得评论数量
    //返    回:		评论数量
    //-1			无效用户

    public int ShopComments_getAmountFromAuditing(string userName, string password, int auditing)
    {

        userInfo.UserName = userName;

        userInfo.Password = password;

        // Empty strings are always passed for city and county; callers of this web method have no
        // way to supply them.
        string city="";
        string County="";
        int intRet = userManageWSRClass.ShopComments_getAmountFromAuditing(userInfo, auditing, city, County);//获得数量信息



        return intRet;

    }

    [WebMethod]
    //-------------------	userOrderSiteMenuOrder_getCount ------------------------------

    //返    回:		固定返回0

    public int userOrderSiteMenuOrder_getCount(string userName, string password, int state)
    {
        // Returns 0 for every input without reading the credentials or the state.
        return 0;
    }


    [WebMethod]
    //-------------------	GetData ------------------------------

    public System.Data.DataSet GetData(string userName, string password)
    {

        userInfo.UserName = userName;
        userInfo.Password = password;
        // Returns the business class's DataSet unchanged.
        return userManageWSRClass.GetData(userInfo);
    }

    [WebMethod]
    public bool GetIsAddW()
    {
        // Needs no credentials; the answer comes only from LicenceHelper.PermissionsSettings.
        return LicenceHelper.PermissionsSettings.GetIsAddW();
    }
}

}
