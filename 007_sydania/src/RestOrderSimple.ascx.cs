/*
 * Backs a merchant's simple-mode order list. Page_Load requires a login and fills hidden fields
 * with default dates and the state and type from the query string. It then registers the class
 * with AjaxPro so the client page can call the AjaxMethod members. Each of those methods reads the
 * current user id from duser and passes the work to the Rest, Order, User or Address business
 * objects. State changes and the common and suite-menu order lookups first check with
 * CheckOrderByUser that the order belongs to that user. State changes go to common orders when
 * OrderType is 1 and to suite-menu orders when it is 2.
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
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using sydania.DataProviders;
using GarnoLix;
using Rest = sydania.BLL.Rest;
using Order = sydania.BLL.Order;
using User = sydania.BLL.User;
using Address = sydania.BLL.Address;

/// <summary>
/// 功能：商家简易模式订单列表
/// </summary>
public partial class Controls_Rest_Manage_RestOrderSimple : System.Web.UI.UserControl
{
    /// <summary>
    /// Nothing here stores the user id; every Ajax method asks this object for it again through
    /// getUserID.
    /// </summary>
    private sydaniaUser duser = new sydaniaUser();
    private Rest objRest = new Rest();
    private Order objOrder = new Order();
    private User uu = new User();

    /// <summary>
    /// The two date strings and IsAllow are public so the control's markup can read them after
    /// Page_Load sets them.
    /// </summary>
    public string beginDateStr = string.Empty;
    public string endDateStr = string.Empty;
    public bool IsAllow = false;


    protected void Page_Load(object sender, EventArgs e)
    {
        duser.checkLogin();

        //当前时间
        this.orderSimpleTime.Value = DateTime.Now.ToShortDateString();
        // When the query string has no orderState, "-3" is used; the value is copied into the
        // SoState hidden field.
        string sostate = Global.Request("orderState", "-3");
        hdType.Value = Global.Request("type", "");
        SoState.Value = sostate;

        //预订时间(启用当前时间往后推一天的时间)      
        this.yudingtime.Value = DateTime.Now.AddDays(1).ToShortDateString();
        //日期控件结束日期和开始日期     
        beginDateStr = "2008-01-01";
        // The default range runs from the fixed start date to the day before today, written as
        // yyyy-MM-dd.
        endDateStr = System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");

        this.tbBeginDeliverDate.Value = beginDateStr;
        this.tbEndDeliverDate.Value = endDateStr;

        // Without this registration AjaxPro would not serve the client calls to the AjaxMethod
        // members below.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Controls_Rest_Manage_RestOrderSimple));

        ValidateHelper vh = new ValidateHelper();
        IsAllow = vh.Controls_Rest_Manage_RestOrderSimple_Page_Load<Controls_Rest_Manage_RestOrderSimple>();
    }

    /// <summary>
    /// 搜索相关餐厅
    /// </summary>
    [AjaxPro.AjaxMethod]
    public IList<RestInfo> SearchRestList(string RestName)
    {
        // Only restaurants managed by the logged-in user are searched by name.
        return objRest.GetListByManager(duser.getUserID(), RestName);
    }

    /// <summary>
    /// 订单检索
    /// </summary>
    [AjaxPro.AjaxMethod]
    public OrderInfo SearchOrderList(int areaId, int RestId, int State, int OrderId, string CustomerName, string BeginDeliverDateStr, string EndDeliverDateStr, int PageIndex, int PageSize, string tel,int orderMode)
    {
        GeneralOrderParamsInfo param = new GeneralOrderParamsInfo();
        int RestUserId = duser.getUserID();

        // With no logged-in user the method returns null before any query is built.
        if (RestUserId <= 0)
            return null;

        // An empty date string leaves that bound unset, while a string that cannot be parsed
        // returns null.
        if (BeginDeliverDateStr != string.Empty)
        {
            DateTime beginDate;
            if (!DateTime.TryParse(BeginDeliverDateStr, out beginDate))
                return null;

            param.BeginDeliverDate = beginDate;
        }

        if (EndDeliverDateStr != string.Empty)
        {
            DateTime endDate;
            if (!DateTime.TryParse(EndDeliverDateStr, out endDate))
                return null;

            param.EndDeliverDate = endDate;
        }

        // The remaining filters are passed as given; GetGeneralList decides what zero or empty
        // values mean.
        param.RestId = RestId;
        param.RestUserId = RestUserId;
        param.Phone = tel;
        param.State = State;
        param.OrderId = OrderId;
        param.CustomerName = CustomerName;
        param.PageIndex = PageIndex;
        param.PageSize = PageSize;
        param.AreaId = areaId;
        param.OrderMode = orderMode;

        return objOrder.GetGeneralList(param);
    }


    [AjaxPro.AjaxMethod]
    public OrderSumInfo GetOrderSumInfo(int areaId,int RestId, string BeginDeliverDateStr, string EndDeliverDateStr, int OrderId, string CustomerName,string tel,int orderMode)
    {
        // Unlike SearchOrderList, both dates are required here: an empty string fails TryParse and
        // returns null.
        int RestUserId = duser.getUserID();

        DateTime beginDate;
        if (!DateTime.TryParse(BeginDeliverDateStr, out beginDate))
            return null;

        DateTime endTime;
        if (!DateTime.TryParse(EndDeliverDateStr, out endTime))
            return null;

        // Any exception is logged under "ShopOrder", and the client then gets null instead of an
        // error.
        try
        {
            return objOrder.GetOrderSumInfo(areaId, RestUserId, RestId, beginDate, endTime, OrderId, CustomerName,tel, orderMode);
        }
        catch (Exception ex)
        {
            errorCatchLog.Record(ex.Message, "ShopOrder");
            return null;
        }
    }

    /// <summary>
    /// 更新订单状态
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string UpdateOrderState(int OrderId, int State, int OrderType)
    {
        // The ownership check runs before the state and type values are validated.
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return "更新失败";

        // Only -2, -1 and 1 are accepted here; SetOrderCancel also accepts 0.
        if (State != -2 && State != -1 && State != 1)
            return "状态值错误";

        if (OrderType != 1 && OrderType != 2)
            return "订单类别错误";

        // Success is reported as the string "0", and any failure as the same message.
        if (OrderType == 1)
        {
            if (objOrder.UpdateCommonOrderState(OrderId, State))
            {
                return "0";
            }

            return "更新失败";
        }
        else
        {
            if (objOrder.UpdateSuiteMenuOrderState(OrderId, State))
                return "0";
            return "更新失败";
        }
    }

    /// <summary>
    /// 订单取消设置及订单状态更改
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string SetOrderCancel(int OrderId, int State, int OrderType, int CancelType, string CancelNote, int userid)
    {
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return "更新失败";

        // State 0 is accepted here, unlike in UpdateOrderState.
        if (State != -2 && State != -1 && State != 1 && State != 0)
            return "状态值错误";

        if (OrderType != 1 && OrderType != 2)
            return "订单类别错误";

        bool isok = false;

        if (OrderType == 1)
        {
            if (objOrder.UpdateCommonOrderState(OrderId, State))
            {
                isok = true;
            }
        }
        else
        {
            if (objOrder.UpdateSuiteMenuOrderState(OrderId, State))
            {
                isok = true;
            }
        }

        // The cancel record is written only after the state update has succeeded.
        if (!isok)
        {
            return "更新失败";
        }
        else
        {
            OrderCancelInfo OrderCancel = new OrderCancelInfo();
            OrderCancel.OrderId = OrderId;
            OrderCancel.CancelType = CancelType;
            OrderCancel.CancelNote = CancelNote;
            OrderCancel.OperatorRole = 2;
            OrderCancel.OperatorUserId = duser.getUserID();
            OrderCancel.UpdateTime = DateTime.Now.ToString();


            // The rate of userid changes by state: 1 calls AddRate with set 1, -1 and -2 call
            // SubRate with set 0, and 0 leaves it unchanged. This happens before SetOrderCancel,
            // whatever that call returns.
            if (State == 1)
            {
                this.AddRate(userid, 1);
            }
            else if (State == -1)
            {
                this.SubRate(userid, 0);
            }
            else if (State == -2)
            {
                this.SubRate(userid, 0);
            }

            // Success is reported as "1" here, not "0" as in UpdateOrderState.
            if (objOrder.SetOrderCancel(OrderCancel) == 1)
            {
                return "1";
            }
            return "更新失败";
        }

        
    }

    /// <summary>
    /// 订单取消原因获得
    /// </summary>
    [AjaxPro.AjaxMethod]
    public DataTable OrderCancelTypeGetList()
    {
        DataTable dt = objOrder.OrderCancelTypeGetList(0);
        return dt;
    }

    /// <summary>
    /// 订单取消信息获得
    /// </summary>
    [AjaxPro.AjaxMethod]
    public OrderCancelInfo  OrderCancelGetInfo(int OrderId)
    {
        OrderCancelInfo OrderCancel = new OrderCancelInfo();

        // The result of GetOrderCancelInfo is returned unchanged.
        OrderCancel = objOrder.GetOrderCancelInfo(OrderId);
        return OrderCancel;
    }

    /// <summary>
    /// 普通订单信息获取
    /// </summary>
    [AjaxPro.AjaxMethod]
    public CommonOrderInfo GetCommonOrderInfo(int OrderId)
    {
        // For an order the user does not own, the method returns null instead of the order
        // details.
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return null;

        return objOrder.GetCommonOrderInfo(OrderId);
    }

    /// <summary>
    /// 店铺订单获取
    /// </summary>
    [AjaxPro.AjaxMethod]
    public SuiteMenuOrderInfo GetSuiteMenuOrderInfo(int OrderId)
    {
        if (!objOrder.CheckOrderByUser(OrderId, duser.getUserID()))
            return null;

        return objOrder.GetSuiteMenuOrderInfo(OrderId);
    }

    /// <summary>
    /// 信誉图片获取
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string GetRatePath(int rate)
    {
        return uu.GetUserRatePath(rate);
    }

    /// <summary>
    /// 信誉+1
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int AddRate(int userid, int set)
    { 
         // With no logged-in user the method returns 0 without calling uu; otherwise it returns
         // the result of uu.AddRate.
         if (duser.getUserID() <= 0)
             return 0;
         return uu.AddRate(userid,set);
    }

    /// <summary>
    /// 信誉-1
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int SubRate(int userid, int set)
    {
        // The same login guard as AddRate, returning 0 when no user is logged in.
        if (duser.getUserID() <= 0)
            return 0;
        return uu.SubRate(userid, set);
    }



    /// <summary>
    /// 订单小区列表获取
    /// </summary>
    [AjaxPro.AjaxMethod]
    public DataTable GetAreaOrderList(int RestId, int State, string BeginDeliverDateStr, string EndDeliverDateStr,string areaName)
    {
        GeneralOrderParamsInfo param = new GeneralOrderParamsInfo();
        param.RestId = RestId;
        param.State = State;
        // Convert.ToDateTime throws on an empty or unparsable string, whereas the other methods
        // use TryParse and return null.
        param.BeginDeliverDate = Convert.ToDateTime(BeginDeliverDateStr);
        param.EndDeliverDate = Convert.ToDateTime(EndDeliverDateStr);
        param.AreaName = areaName;
        // The current user is set on UserId here, not on RestUserId as in SearchOrderList.
        param.UserId = duser.getUserID();

        Address obj = new Address();
        return obj.GetOrderAreaList(param);
    }
}
