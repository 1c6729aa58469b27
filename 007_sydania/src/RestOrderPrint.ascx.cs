/*
 * Order-printing control for restaurant managers. Page_Load requires a login, then shows either
 * the real content panel or a demo panel depending on a validation check. It registers the class
 * for AjaxPro only on the first request. Its Ajax methods let page script list the manager's
 * restaurants, fetch a page of orders in a delivery-date range, list delivery areas and get
 * per-area order lists. The session user's id is added wherever the business call takes one.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using sydania.Model;
using sydania.Utility;
using sydania.BLL;
using sydania.BLL.Shop;
using sydania.Model.Shop;
using GarnoLix;
public partial class Controls_Rest_Manage_RestOrderPrint : System.Web.UI.UserControl
{
    sydaniaUser duser = new sydaniaUser();
    Rest objRest = new Rest();
    Order objOrder = new Order();
    DeliverArea objDeliverArea = new DeliverArea();

    public bool IsAllow = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        duser.checkLogin();
        //验证当前controls是否可以使用
        ValidateHelper vhelper = new ValidateHelper();
        vhelper.Controls_Rest_Manage_RestOrderPrint_Page_Load<Controls_Rest_Manage_RestOrderPrint>();

        // A failed validation hides the content and shows the demo panel, and success does the
        // reverse, so exactly one of the two panels is visible.
        if (!vhelper.Controls_Rest_Manage_RestOrderPrint_Page_Load<Controls_Rest_Manage_RestOrderPrint>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }
        if (!Page.IsPostBack)
        {
            // The Ajax proxy script is emitted on the initial request only, not on postbacks.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Rest_Manage_RestOrderPrint));
        }
    }

    [AjaxPro.AjaxMethod]
    public IList<RestInfo> GetRestList()
    {
        // The manager is taken from the session rather than from an Ajax argument.
        int UserId = duser.getUserID();
        return objRest.GetListByManager(UserId);
    }

    [AjaxPro.AjaxMethod]
    public OrderInfo GetOrderList(int RestId, int OrderId, int State, string BeginDeliverDateStr, string EndDeliverDateStr, int PageIndex, int PageSize,int sAreaid)
    {
        int UserId = duser.getUserID();
        DateTime BeginDeliverDate;
        // If DateTime.TryParse rejects either date string, the method returns null instead of
        // querying; an empty EndDeliverDateStr is one such case.
        if (!DateTime.TryParse(BeginDeliverDateStr, out BeginDeliverDate))
            return null;
        DateTime EndDeliverDate;
        if (!DateTime.TryParse(EndDeliverDateStr, out EndDeliverDate))
            return null;
        // The 0 and the empty string are fixed values for two GetGeneralList parameters that this
        // control never varies.
        return objOrder.GetGeneralList(RestId, UserId, 0, State, OrderId, "", BeginDeliverDate, EndDeliverDate, PageIndex, PageSize, sAreaid);
    }

    [AjaxPro.AjaxMethod]
    //获取配送区域列表
    public DeliverAreaListInfo GetAreaList(int ShopId, int RegionId, string AreaName, int PageIndex, int PageSize)
    {
        // Packs the filter and paging values into one parameter object for DeliverArea.GetList. No
        // user id is added here.
        DeliverAreaParamtersInfo condition = new DeliverAreaParamtersInfo();
        condition.RegionId = RegionId;
        condition.ShopId = ShopId;
        condition.AreaName = AreaName;
        condition.PageIndex = PageIndex;
        condition.PageSize = PageSize;
        return objDeliverArea.GetList(condition);
    }

    [AjaxPro.AjaxMethod]
    //获取配送区域统计订单列表
    public DataTable GetAreaOrderList(int RestId,int State, string BeginDeliverDateStr, string EndDeliverDateStr,string areaName)
    {
        GeneralOrderParamsInfo cond = new GeneralOrderParamsInfo();
        cond.RestId = RestId;
        cond.State = State;
        // Unlike GetOrderList, Convert.ToDateTime throws on unparseable text rather than returning
        // null, and a null string becomes DateTime.MinValue.
        cond.BeginDeliverDate = Convert.ToDateTime(BeginDeliverDateStr);
        cond.EndDeliverDate = Convert.ToDateTime(EndDeliverDateStr);
        cond.AreaName = areaName;
        // The user id comes from the session, not from the script's arguments.
        cond.UserId = duser.getUserID();
        sydania.BLL.Address objAddress = new sydania.BLL.Address();
        return objAddress.GetOrderAreaList(cond);
    }
}
