/*
 * Fills the page shown after a member registers: it sets the title and shows the chosen
 * restaurant's name, the registration points and the member's nickname. It also lists up to three
 * restaurants that deliver to the query's AreaId, or shows a recommendation prompt when AreaId is
 * 0 or no results are found. The control is registered with AjaxPro so the browser can call
 * SubmitForm, which checks the login, validates the birthday and saves the member's detail fields
 * through User.ModifyBasicInfo. The User, sydaniaUser and Rest objects created with the control
 * are shared by Page_Load, the search helper and SubmitForm.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using MelriRix.Decrypt;
using sydania.Model;


public partial class Controls_Member_RegisterSuccess : System.Web.UI.UserControl
{
    /// <summary>
    /// Set in Page_Load by parsing the stored profile's ProvinceID and CityID strings; both stay 0
    /// until then.
    /// </summary>
    public int userProvinceID = 0;
    public int userCityID = 0;

    User user = new User();

    sydaniaUser du = new sydaniaUser();
    Address objAddress = new Address();
    Rest objRest = new Rest();

    /// <summary>
    /// Page_Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on each load so that AjaxPro emits the client proxy through which the
        // page calls SubmitForm.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Member_RegisterSuccess));
        // int.Parse throws if AreaId is present but not numeric; the "0" default leads to the
        // recommendation prompt below.
        int AreaId = int.Parse(Global.Request("AreaId", "0"));

        SydaniaClass dc = new SydaniaClass();   //修改title后缀


        // The suffix from getTitle is set first and then prefixed, so the final title is the
        // prefix followed by that suffix.
        this.Page.Title = dc.getTitle();

        try
        {
            this.Page.Title = "注册成功" + this.Page.Title;
        }
        catch
        {

        }

        // Falls back to restaurant 3 when restID is not in the request, and that restaurant's name
        // fills lblRest.
        int restid = Global.RequestInt("restID", 3);

        this.lblRest.Text = objRest.GetInfo(restid).Name;

        // Clears the session entry keyed by "reg" plus the current user id, for example "reg25"
        // for user 25.
        Session["reg" + du.getUserID().ToString()] = null;



        du.checkLogin();

       


        sydania.Model.UserInfo userInfo = new sydania.Model.UserInfo();

        // The profile is fetched by the user id as a string; ProvinceID and CityID are then parsed
        // with int.Parse, so both must be numeric.
        userInfo = user.GetUserInfo(du.getUserID().ToString());

        userProvinceID = int.Parse(userInfo.ProvinceID);
        userCityID = int.Parse(userInfo.CityID);


        Integral objIntegral = new Integral();

        #region 显示注册积分

        this.lblRegIntegral.Text = objIntegral.GetRegIntegral().ToString();

        this.lblNickName.Text = userInfo.NickName;
        #endregion

        // Only page 1 with a page size of 3 is requested, so at most three restaurants appear.
        if (AreaId != 0)
        {
            GetSearchServiceList(AreaId, 1, 3);
        }
        else
        {
            string str = "<p>很遗憾，没有找到可送达您所在楼宇的餐馆！</p>推荐餐馆给餐友网，可以获得积分啦！<a class='All_Input' style='display:inline; width:118px;font-family:宋体;'  href=javascript:SearchShop_UserCommendRest()><span class='Input_span'>点击推荐餐馆到餐友网</span><span class='Input_span1'></span></a><br/><br /><br />您也可以联系我们的客服。客服MSN：<span style='color:#f00'><a href='msnim:chat?contact=kefu@canyou.example'>kefu@canyou.example</a></span> &nbsp;<span style='color:#f00'><a href='msnim:chat?contact=kefu2@canyou.example'>kefu2@canyou.example</a></span>";
            commendRest.InnerHtml = str;
        }
    }

    private void GetSearchServiceList(int AreaId, int PageIndex, int PageSize)
    {
        RestSearchParamInfo restSearchParamInfo = new RestSearchParamInfo();
        restSearchParamInfo.AreaId = AreaId; //送达范围
        restSearchParamInfo.OrderByName = 1;//排序(1.综合排序 2.销售量 3.访问量 4.评价)
        restSearchParamInfo.OrderByDirection = 2;//排序(1.顺序 2.倒序)
        restSearchParamInfo.PageIndex = PageIndex;
        restSearchParamInfo.PageSize = PageSize;
        RestSearchListInfo restSearchListInfo = objRest.GetSearchList(restSearchParamInfo);
        // A null result leaves commendRest unchanged, while an empty item list gets the
        // recommendation prompt.
        if (restSearchListInfo != null)
        {
            UserOrderRate raUserOrderRatete = new UserOrderRate();
            string strReturn = string.Empty;
            string strRest = string.Empty;
            string defNewRest = "/images/shop/rate/rateIco/newShop.gif";
            string newRest = "";

            if (restSearchListInfo.Items.Count > 0)
            {



                // All restaurants share one table row with two cells each: a 75 by 75 logo cell
                // and a text cell holding state, name, rating, class and an order button.
                strReturn = "<table style='float: left; line-height: 1.5; text-align: center;' class=\"comdRest\"> <tr>";
                foreach (RestSearchInfo ri in restSearchListInfo.Items)
                {
                    string url = "";
                    // A link is built only for a positive AreaId and carries it as SearchAreaId;
                    // for any other value url stays empty.
                    if (AreaId > 0)
                    {
                        url = "/Rest/" + ri.Id.ToString() + ".shtml?SearchAreaId=" + AreaId.ToString();
                    }
                    string RestStatus = ri.BusinessStateStr;
                    // Only the exact business-state text for open restaurants gets the f_01 span;
                    // every other state is shown in plain brackets.
                    if (RestStatus == "营业中")
                    {
                        RestStatus = "<span class=\"f_01\">[" + RestStatus + "]</span>";
                    }
                    else
                    {
                        RestStatus = "[" + RestStatus + "]";
                    }

                    if (ri.SingUp != null)
                    {
                        if (objRest.CheckNewSignRest(ri.SingUp))
                        {
                            newRest = "<img  src='" + defNewRest + "' />";
                        }
                        else
                        {
                            newRest = "";
                        }
                    }

                    // GetRestRatePath returns an empty string when there is no rating image, and
                    // then no rating link is written.
                    strRest = raUserOrderRatete.GetRestRatePath(ri.Rate);
                    if (strRest != "")
                    {
                        strRest = "餐馆钻级：<a style='background-color:transparent;' href='/Shop/" + ri.Id.ToString() + "/UserRate.shtml' target='_blank'>" + strRest + "</a>";
                    }
                    else
                    {
                        strRest = "";
                    }
                    //高亮显示关键词
                    string HighLightStoreName = Global.HtmlEncode(ri.Name);
                    // The name is HTML-encoded before any keyword is wrapped in a red span, so the
                    // keyword is matched against the encoded text.
                    if (restSearchParamInfo.Name != string.Empty)
                        HighLightStoreName = HighLightStoreName.Replace(restSearchParamInfo.Name, "<span style='color:#f00'>" + restSearchParamInfo.Name + "</span>");


                    strReturn += "<td  style='vertical-align:top;'><a href='" + url + "' target='_blank'><img src='/getImage_" + ri.LogoPhotoId.ToString() + "_75_75_0_0_0_3.shtml' alt='' width='75' height='75' style='border:1px solid #999999;'/></a></td><td  style=' text-align:left; vertical-align:top; width:180px;'>" + RestStatus + "&nbsp;" + "<a class='import' href='" + url + "' target='_blank'>" + HighLightStoreName + "</a><br/>" + strRest + "&nbsp;&nbsp;" + newRest + "<br/>餐馆类别：<span>" + Global.HtmlEncode(ri.ClassName) + "</span><br /><a  href='" + url + "' target='_blank'><img src='/images/Search/Search_dc.gif' alt='马上订餐' /></a>&nbsp;</td>";

                }
                strReturn += "</tr></table>";
            }
            else
            {
                strReturn = "<p>很遗憾，没有找到可送达您所在楼宇的餐馆！</p>推荐餐馆给餐友网，可以获得积分啦！<a class='All_Input' style='display:inline; width:118px;font-family:宋体;'  href=javascript:SearchShop_UserCommendRest()><span class='Input_span'>点击推荐餐馆到餐友网</span><span class='Input_span1'></span></a><br/><br /><br />您也可以联系我们的客服。客服MSN：<span style='color:#f00'><a href='msnim:chat?contact=kefu@canyou.example'>kefu@canyou.example</a></span> &nbsp;<span style='color:#f00'><a href='msnim:chat?contact=kefu2@canyou.example'>kefu2@canyou.example</a></span>";
            }
            commendRest.InnerHtml = strReturn;
        }
    }
    /// <summary>
    /// 提交信息
    /// </summary>
    /// <param name="truename"></param>
    /// <param name="phone"></param>
    /// <param name="mobile"></param>
    /// <param name="BirthdayStr"></param>
    /// <param name="QQ"></param>
    /// <param name="Msn"></param>
    /// <param name="PrivacyClass"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod()]
    public string SubmitForm(string truename, string phone, string mobile, string BirthdayStr, string QQ, string Msn, int PrivacyClass)
    {
        // IsLogin must return exactly 1; any other value ends the call with the login-expired
        // message before any profile data is read.
        if (du.IsLogin() != 1)
            return "您的登录已超时！";
        DateTime Birthday;
        // TryParse uses the server's current culture, so that setting decides which birthday
        // formats are accepted.
        if (!DateTime.TryParse(BirthdayStr, out Birthday))
            return "您的出生日期无效！";

        // The stored profile is loaded first, so fields the form does not send are passed back to
        // ModifyBasicInfo as they were loaded.
        UserInfo userInfo = user.GetUserInfo(du.getUserID().ToString());

        userInfo.UserId = du.getUserID().ToString();
        userInfo.UserDetail.TrueName = truename;
        userInfo.UserDetail.Phone = phone;
        userInfo.UserDetail.Mobile = mobile;
        userInfo.UserDetail.Qq = QQ;
        userInfo.UserDetail.Msn = Msn;
        // DateTime.ToString() formats with the current culture, so the stored birthday text
        // follows that setting.
        userInfo.UserDetail.BirthDay = Birthday.ToString();
        userInfo.UserDetail.PrivacyClass = PrivacyClass;

        // Any exception from ModifyBasicInfo is caught and turned into a retry message, while "0"
        // signals success.
        try
        {
            user.ModifyBasicInfo(userInfo);
            return "0";
        }
        catch
        {
            return "提交失败，请您稍后尝试再次提交！";
        }
    }
}
