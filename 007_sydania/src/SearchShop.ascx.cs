/*
 * Serves an AJAX restaurant search for client script: GetSearchServiceList records the search name
 * and area in the search history, fetches one page of results, and renders them as an HTML table.
 * The table is returned inside a RestListInfo together with the page information. Each row calls
 * GetChatManagerStr for a chat link and a favourite link that leads back to AddUserFavorite. All
 * data access goes through the BLL objects held in fields, created once per control instance.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using sydania.BLL.History;
using sydania.Utility;
using AjaxPro;
using sydania.Model;

/// <summary>
/// 餐馆搜索列表
/// </summary>
[Serializable]
public class RestListInfo
{
    /// <summary>
    /// Both fields start non-null (an empty string and a fresh PageInfo), so a serialized result
    /// has values even before the setters run.
    /// </summary>
    private string _Text = string.Empty;
    private PageInfo _PageInfo = new PageInfo();

    /// <summary>
    /// 程序块
    /// </summary>
    public string Text
    {
        get { return _Text; }
        set { _Text = value; }
    }

    /// <summary>
    /// 分页信息
    /// </summary>
    public PageInfo PageInfo
    {
        get { return _PageInfo; }
        set { _PageInfo = value; }
    }

}

public partial class Controls_MyDelivery_SearchShop : System.Web.UI.UserControl
{
    private sydania.BLL.sydaniaUser duser = new sydania.BLL.sydaniaUser();
    private sydania.BLL.User objUser = new sydania.BLL.User();
    private sydania.BLL.Address objAddress = new sydania.BLL.Address();
    private SearchHistory objSearchHistory = new SearchHistory();    
    private sydania.BLL.Rest objRest = new sydania.BLL.Rest();
    private sydania.BLL.Chat objChat = new sydania.BLL.Chat();   
    
        
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Registering the type with AjaxPro on each load is what makes the [AjaxMethod] members
        // below callable from the page's script.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_MyDelivery_SearchShop));
    }

    /// <summary>
    /// 获取餐馆列表
    /// </summary>
    /// <param name="Name">名称</param>
    /// <param name="AreaId">送餐区域编号</param>
    /// <param name="UserAddressId">用户地址ID</param>
    /// <param name="StartDeliverClock">起送时间</param>
    /// <param name="EndDeliverClock">结束时间</param>
    /// <param name="OrderByName">排序类型</param>
    /// <param name="OrderByDirection">排序方向</param>
    /// <param name="PageIndex">页码</param>
    /// <param name="PageSize">显示条数</param>
    /// <returns>餐馆列表</returns>
    [AjaxMethod]
    public RestListInfo GetSearchServiceList(string Name, int AreaId, int UserAddressId, float StartDeliverClock, float EndDeliverClock, int OrderByName, int OrderByDirection, int PageIndex, int PageSize)
    {
        RestSearchParamInfo searchParam = new RestSearchParamInfo();
        searchParam.Name = Name;
        searchParam.AreaId = AreaId;
        searchParam.StartDeliverClock = StartDeliverClock;
        searchParam.EndDeliverClock = EndDeliverClock;
        searchParam.OrderByName = OrderByName;
        searchParam.OrderByDirection = OrderByDirection;
        searchParam.PageIndex = PageIndex;
        searchParam.PageSize = PageSize;

        // The search name and the area name go into the history under separate kinds, 1 and 2.
        // Each is recorded only when a name is given or a known area is found.
        if (Name != string.Empty) objSearchHistory.AddHistory(1, Name);
        // The area is looked up only for a positive AreaId. A zero or negative id skips both the
        // lookup and the area history entry.
        AddressInfo area = AreaId > 0 ? objAddress.GetAreaInfo(AreaId, -1) : null;
        if (area != null) objSearchHistory.AddHistory(2, area.AreaName);
        
        RestSearchListInfo restList = objRest.GetSearchList(searchParam);
        // The history entries are already written before a null search result is handed back to
        // the client as null.
        if (restList == null) return null;
        
        RestListInfo restlist = new RestListInfo();
        sydania.BLL.UserOrderRate objRate = new sydania.BLL.UserOrderRate();
        
        restlist.PageInfo = restList.PageInfo;

        string str = string.Empty;

        // The header defines six columns, which is why every spacer row below uses colspan 6.
        str="<table style='float: left; line-height: 2; text-align: center;'><tr style=' text-align: center; border-bottom: 1px solid #333;'><td style='width: 100px; color:#000;'>餐馆图标</td>"+
            "<td style='width: 250px; color:#000;'>餐馆名称/餐馆类别/订购/掌柜在线</td><td style='width: 100px; color:#000;'>开放下单时间</td>"+
            "<td style='width: 75px; color:#000;'>起送金额</td><td style='width: 75px; color:#000;'>响应时间</td><td style='width: 75px; color:#000;'>收藏餐馆</td></tr><tr><td colspan=\"6\" style='height:10px; border-bottom: 1px solid #ccc;'><img src='' height=10px;  alt='' /></td></tr>";

        string rateIcoStr = "";
        string newRestIcoStr= "/images/shop/rate/rateIco/newShop.gif";
        string strNewIco="";

        foreach (RestSearchInfo item in restList.Items)
        {
            string url = "";
            // The user's address takes precedence over the area. For example, UserAddressId=5 and
            // AreaId=3 give "/Rest/{id}.shtml?UserAddressId=5". When neither is positive, the link
            // stays empty.
            if (UserAddressId > 0)
            {
                url = "/Rest/" + item.Id.ToString() + ".shtml?UserAddressId=" + UserAddressId.ToString();
            }
            else if (AreaId > 0)
            {
                url = "/Rest/" + item.Id.ToString() + ".shtml?SearchAreaId=" + AreaId.ToString();
            }
            
            
            string busname = item.BusinessStateStr;
            // Only the open-for-business status text gets the highlighted f_01 span. Any other
            // status is shown in plain brackets.
            if (busname == "营业中")
            {
                busname = "<span class=\"f_01\">[" + busname + "]</span>";
            }
            else
            {
                busname = "[" + busname + "]";
            }
            if (item.SingUp!=null)
            {
                // CheckNewSignRest decides from the sign-up value whether the new-shop icon is
                // shown next to the name.
                if (objRest.CheckNewSignRest(item.SingUp))
                {
                    strNewIco = "<img  src='" + newRestIcoStr + "' />";
                }
                else
                {
                    strNewIco = "";
                }
            }

            // GetRestRatePath returns icon markup or an empty string. Only non-empty markup is
            // wrapped in a link to the shop's rating page.
            rateIcoStr = objRate.GetRestRatePath(item.Rate);
            if (rateIcoStr != "")
            {
                rateIcoStr = "餐馆钻级：<a style='background-color:transparent;' href='/Shop/" + item.Id.ToString() + "/UserRate.shtml' target='_blank'>" + rateIcoStr + "</a>";
            }
            else rateIcoStr = "";

            // The name is HTML-encoded before the search term is highlighted.
            string restName = Global.HtmlEncode(item.Name);

            if(searchParam.Name!=string.Empty)
                restName=restName.Replace(searchParam.Name,"<span style='color:#f00'>"+searchParam.Name+"</span>");

            str += "<tr><td colspan=\"6\" style=' height:10px;'><img src='' height=10px;  alt='' /></td></tr><tr><td  style='vertical-align:top;'><a href='" + url + "' target='_blank'><img src='/getImage_" + item.LogoPhotoId + "_75_75_0_0_0_3.shtml' alt='' width='75' height='75' style='border:1px solid #999999;'/></a></td>" +
                "<td  style=' text-align:left; vertical-align:top;'>" + busname + "&nbsp;<a class='import' href='" + url + "' target='_blank'>" + restName  + "</a><br/>" + rateIcoStr + "&nbsp;&nbsp;" + strNewIco+ "<br/>餐馆类别：<span>" + Global.HtmlEncode(item.ClassName) + "</span><br /><a  href='" + url + "' target='_blank'><img src='/images/Search/Search_dc.gif' alt='马上订餐' /></a>&nbsp;" + GetChatManagerStr(item.Id) + "</td><td " +
                " style='vertical-align:top; font-weight:bold;'>" + item.DeliverTimes.Replace(" ","<br />") + "</td><td  style='vertical-align:top;'><span class='f_01'>" + item.DeliverMoney.ToString() +
                "</span>元</td><td  style='vertical-align:top;'><span class='f_01'>" + item.ResponseTime.ToString() + "</span>分钟</td><td  style='vertical-align:top; padding-top:3px;'><a class='Search_sc' href='javascript:SearchShop_AddRestToFavorite(" + item.Id.ToString() + ",\""+Global.HtmlEncode(HttpUtility.JavaScriptStringEncode(item.Name).Replace("%", "\\u0025"))+"\")'>收藏</a></td></tr>";
            // A bordered spacer row closes every restaurant entry.
            str += "<tr><td colspan=\"6\" style=' height:10px; border-bottom: 1px solid #ccc;'><img src='' height=10px;  alt='' /></td></tr>";
        }

        str += "</table>";

        // The whole table is delivered as one string for the client to insert.
        restlist.Text = str;

        return restlist;
    }


    /// <summary>
    /// Builds the "talk to the manager" link for a restaurant from the first row returned by
    /// GetOnlineUserList(RestId, 1). It returns an empty string when there is no table or no rows.
    /// </summary>
    private string GetChatManagerStr(int RestId)
    {
        string restMgImgPath = "/images/Rest/RestBtn01.gif";
        string wtfImgPath = "/images/Rest/RestBtn02.gif";

        string strReturn = "";
        //获取掌柜是否在线
        DataTable ChatList = objChat.GetOnlineUserList(RestId, 1);
        if (ChatList == null) return "";
        if (ChatList.Rows.Count == 0) return "";

        // An onlineState of 0 switches to the "_0" variants of the button images.
        if (Convert.ToInt32(ChatList.Rows[0]["onlineState"]) == 0)
        {
            restMgImgPath = "/images/Rest/RestBtn01_0.gif";
            wtfImgPath = "/images/Rest/RestBtn02_0.gif";
        }

        // The link passes the chat row's id and the restaurant id to the client function
        // SearchShop_OpenChatWindow.
        strReturn = "<a id='lnkOnlineManager' href='javascript:SearchShop_OpenChatWindow(" + ChatList.Rows[0]["id"].ToString() + "," + RestId.ToString() + ")'><img src='" + restMgImgPath + "' alt='与掌柜对话' /></a>";
        return strReturn;
    }
    
    // 添加收藏餐馆
    [AjaxMethod]
    public string AddUserFavorite(int RestId, string RestName)
    {
        // A negative IsLogin result stops the call with a login prompt before anything is read.
        if (duser.IsLogin() < 0)
            return "请您先登录！";

        int userId = duser.getUserID();
        IList<UserFavorite> favoriteList = objUser.GetFavoriteList(userId);

        // The existing favourites are scanned linearly. A restaurant already in the list returns
        // the duplicate message and nothing is added.
        for (int i = 0; i < favoriteList.Count; i++)
        {
            if (favoriteList[i].RestId == RestId)
                return "该餐馆您已经收藏过了！";
        }

        UserFavorite favorite = new UserFavorite();
        favorite.UserId = userId;
        favorite.RestId = RestId;
        favorite.Name = RestName;
        // Url stores only the restaurant id as text.
        favorite.Url = RestId.ToString();

        // "0" is the success code for the client script. Every other return value is a message to
        // show.
        if(objUser.AddFavorite(favorite))
            return "0";

        return "更新失败";
    }

}
