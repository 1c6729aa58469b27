/*
 * User control for editing the logged-in member's profile. Page_Load requires a login, loads the
 * member's profile, stores the province and city ids in public fields, and shows the registration
 * points and nickname. Client script fills the region, zone and area lists through three Ajax
 * methods and submits through UserInfoUpdate, which returns '0' on success or a message.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.DataProviders;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using Ajax;
using User = sydania.BLL.User;

public partial class Controls_Member_UserInfoUpdate : System.Web.UI.UserControl
{
    /// <summary>
    /// Set on every request from the stored profile with int.Parse.
    /// </summary>
    public int userProvinceID = 0;
    public int userCityID = 0;

    User user = new User();
    sydaniaUser du = new sydaniaUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(Controls_Member_UserInfoUpdate));
        // checkLogin runs before the profile is read, because the read needs the current user id.
        du.checkLogin();

        UserInfo info = new UserInfo();
        info = user.GetUserInfo(du.getUserID().ToString());
        userProvinceID = int.Parse(info.ProvinceID);
        userCityID = int.Parse(info.CityID);

        sydania.BLL.Integral integralPara = new sydania.BLL.Integral();
        lblRegIntegral.Text = integralPara.GetRegIntegral().ToString();

        lblNickName.Text = HttpUtility.HtmlEncode(info.NickName);
    }

    /// <summary>
    /// 载入区域列表
    /// </summary>
    [Ajax.AjaxMethod]
    public DataTable GetRegionList(int CityId)
    {
        // All three lists use user.getList with the parent id and a level code: '2' for a city's
        // regions, '3' for a region's zones, '4' for a zone's areas.
        return user.getList(CityId.ToString(), "2");
    }
    /// <summary>
    /// 载入片区列表
    /// </summary>
    [Ajax.AjaxMethod]
    public DataTable GetZoneList(int RegionId)
    {
        return user.getList(RegionId.ToString(), "3");
    }

    /// <summary>
    /// 载入楼宇/小区列表
    /// </summary>
    [Ajax.AjaxMethod]
    public DataTable GetAreaList(int ZoneId)
    {
        return user.getList(ZoneId.ToString(), "4");
    }

    /// <summary>
    /// 更新用户信息
    /// </summary>
    /// <param name="TrueName">真实姓名</param>
    /// <param name="BirthdayStr">生日</param>
    /// <param name="Mobile">手机</param>
    /// <param name="Phone">电话</param>
    /// <param name="QQ">QQ</param>
    /// <param name="MSN">MSN</param>
    /// <param name="RegionId">城区ID</param>
    /// <param name="ZoneId">片区ID</param>
    /// <param name="Address">详细地址</param>
    /// <param name="Live">小区名称</param>
    /// <param name="PrivacyClassId">状态</param>
    /// <returns>返回信息</returns>
    [Ajax.AjaxMethod]
    public string UserInfoUpdate(string TrueName, string BirthdayStr, string Mobile, string Phone, string QQ, string MSN, int RegionId, int ZoneId,int AreaId,string Address,string OtherArea,int PrivacyClassId)
    {
        // The method checks the login itself rather than relying on Page_Load.
        if (du.IsLogin() <= 0) return "请您先登录！";

        DateTime BirthDay;
        // The birthday text must pass DateTime.TryParse; it is stored back with
        // DateTime.ToString(), so its format follows the server culture.
        if (!DateTime.TryParse(BirthdayStr, out BirthDay)) return "错误的时间格式!";

        UserInfo info = new UserInfo();
        info.UserId = du.getUserID().ToString();
        // RegionId is written both on the user record and on its address.
        info.RegionID = RegionId.ToString();

        info.UserDetail.TrueName = TrueName;
        info.UserDetail.Phone = Phone;
        info.UserDetail.Mobile = Mobile;
        info.UserDetail.Qq  =QQ;
        info.UserDetail.Msn = MSN;
        info.UserDetail.PrivacyClass =PrivacyClassId;
        info.UserAddress.RegionId =RegionId;
        info.UserAddress.ZoneId =ZoneId;
        info.UserAddress.AreaId  =AreaId;
        info.UserAddress.AreaAddress =Address;
        // OtherArea, the free-text area name, is stored in UserAddress.AreaName.
        info.UserAddress.AreaName = OtherArea;
        info.UserDetail.BirthDay=BirthDay.ToString();

        int rtn = user.UserInfoUpdate(info);

        // Only the DBERR code produces a message; every other return value is reported as success
        // '0'.
        if (rtn == (int)User.UserInfoUpdateErrorCode.DBERR) return "数据库错误，请与网站管理员联系!";

        return "0";
    }
}
