/*
 * Builds the order-success page for one order. It embeds the shop info control and loads the order
 * named by orderID. It then checks that the viewer may see the order and fills in the summary,
 * restaurant phone, delivery time, total, points and rating link. Access depends on ownership. An
 * order with a UserId is shown only to that logged-in user. A guest order is shown only if its id
 * is in the OrderNoArray list of the orderNo cookie. Otherwise the browser is redirected. GetState
 * and GetGeneralOrderInfo are exposed to AjaxPro client calls, and GetGeneralOrderInfo applies the
 * same ownership rule.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

using sydania.BLL.Shop;

using sydania.Model.Shop;


public class Template_Default_Controls_Shop_SuccessOrderInfo : UserControl
{
    #region
    private PlaceHolder phInfo;
    private HtmlGenericControl OrderList;
    private HtmlGenericControl orderCount;
    private HtmlGenericControl totanddelivery;
    private HtmlGenericControl divstate1;
    private HtmlGenericControl spnTotalIntegral;
    private HtmlGenericControl spactiveGet;
    private HtmlGenericControl divstate3;
    private HtmlGenericControl cuican;
    private HtmlGenericControl lblToRate;
    private HtmlAnchor orderlink;
    private HtmlInputHidden hidOrderAmount;
    private HtmlInputHidden deldate;
    private HtmlInputHidden deltime;

    /// <summary>
    /// 餐馆ID
    /// </summary>
    public int RestID = 0;
    /// <summary>
    /// 餐馆名称
    /// </summary>
    public string RestName = string.Empty;
    /// <summary>
    /// 订单ID
    /// </summary>
    public int OrderID = 0;
    /// <summary>
    /// 订餐时间
    /// </summary>
    public DateTime DeliverDate = DateTime.Now;
    /// <summary>
    /// 订餐时间(字符串)
    /// </summary>
    public string DeliverDateString="";

    /// <summary>
    /// 订单积分
    /// </summary>
    public float OrderIntegral = 0.0F;
    /// <summary>
    /// 订单金额
    /// </summary>
    public float Total = 0.0F;

    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    sydania.BLL.User _user = new sydania.BLL.User();
    sydania.BLL.Order order = new sydania.BLL.Order();
    sydania.BLL.Rest objRest = new sydania.BLL.Rest();
    sydania.BLL.Chat chat = new sydania.BLL.Chat();
    sydania.Web.App_Code.OrderOther oot = new sydania.Web.App_Code.OrderOther();
    public int state = 0;   //订单状态(判断项)
    /// <summary>
    /// 订单状态
    /// </summary>
    public string OrderState = string.Empty;
    /// <summary>
    /// 下订单用户名
    /// </summary>
    public string UserName = string.Empty;
    /// <summary>
    /// WhyMsg is filled only for guest orders. It adds a hover link explaining why the points are
    /// 0.
    /// </summary>
    public string WhyMsg = string.Empty;
    /// <summary>
    /// Holds the restID query value, which is compared against the restaurant that actually owns
    /// the order.
    /// </summary>
    int reqRestID = 0;
    /// <summary>
    /// 评级路径
    /// </summary>
    public string RatePath = string.Empty;

    //获取餐馆联系方式
    sydania.Model.RestInfo restinfo = null;

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {      
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Template_Default_Controls_Shop_SuccessOrderInfo));
        this.phInfo = (PlaceHolder)this.FindControl("phInfo");
        this.orderCount = (HtmlGenericControl)this.FindControl("orderCount");
        this.OrderList = (HtmlGenericControl)this.FindControl("OrderList");
        this.totanddelivery = (HtmlGenericControl)this.FindControl("totanddelivery");
        this.divstate1 = (HtmlGenericControl)this.FindControl("divstate1");
        this.spnTotalIntegral = (HtmlGenericControl)this.FindControl("spnTotalIntegral");
        this.spactiveGet = (HtmlGenericControl)this.FindControl("spactiveGet");
        this.divstate3 = (HtmlGenericControl)this.FindControl("divstate3");
        this.cuican = (HtmlGenericControl)this.FindControl("cuican");
        this.lblToRate = (HtmlGenericControl)this.FindControl("lblToRate");
        this.orderlink = (HtmlAnchor)this.FindControl("orderlink");
        this.hidOrderAmount = (HtmlInputHidden)this.FindControl("hidOrderAmount");       
        this.deltime = (HtmlInputHidden)this.FindControl("deltime");
        this.deldate = (HtmlInputHidden)this.FindControl("deldate");

        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        // The shop info control is added on every request, postbacks included, from the current
        // template's folder. For example, template "Default" loads
        // ~/Template/Default/controls/Shop/Info.ascx.
        phInfo.Controls.Add(LoadControl("~/Template/"+vh.getTemplate()+"/controls/Shop/Info.ascx"));

        if (!IsPostBack)
        {
            string str = string.Empty;   
            WebPage.RegJsFileToStr(this.Page, "/js/win/win.js");
            WebPage.RegCssFileToStr(this.Page, "/js/win/style.css");

            // 从动态数据中绑定信息                       
            OrderID = int.Parse(sydania.Utility.Global.RequestInt("orderID"));
            sydania.Model.GeneralOrderInfo general = order.GetGeneralOrderInfo(OrderID);
            if (general == null)
            {
                // An unknown order id sends the browser to the site root. Response.Redirect with
                // one argument ends the request, so nothing below runs.
                Response.Redirect("/");
                return;
            }
            str = "所订餐品：" + general.OrderContent.ToString() + "<br />所订餐馆：" + general.RestName.ToString();
            orderCount.InnerHtml = str;  
                        
            // 餐馆名称与电话
            restinfo = objRest.GetInfo(general.RestId);

            // divstate1 is shown when IsLogin() is greater than 0, and divstate3 is shown in every
            // other case.
            if (du.IsLogin() > 0)
            {
                divstate1.Visible = true;   
                divstate3.Visible = false;
            }
            else
            {
                divstate1.Visible = false;
                divstate3.Visible = true;
            }
            // Both numbers are HTML-encoded. With mobile and fixed phone both set, the text is the
            // mobile, then "&nbsp;或&nbsp;", then the phone. With only one set, it is that one.
            // With neither, the red font tag is empty.
            string phone = "";
            if (restinfo.IntroInfo.Mobile != string.Empty)
            {
                phone = Global.HtmlEncode(restinfo.IntroInfo.Mobile);
                if (restinfo.Phone != string.Empty)
                {
                    phone += "&nbsp;或&nbsp;" + Global.HtmlEncode(restinfo.Phone);
                }
            }
            else
            {
                if (restinfo.Phone != string.Empty)
                {
                    phone = Global.HtmlEncode(restinfo.Phone);
                }
            }
            cuican.InnerHtml = "<font color=red>" + phone + "</font>";

            RestName = restinfo.Name.ToString();
            RestID = general.RestId;
            reqRestID = int.Parse(sydania.Utility.Global.RequestInt("restID"));
            // A missing or different restID reloads the page with the order's own restaurant id.
            // The embedded Info control reads restId from the request, so this makes it show the
            // right shop.
            if (RestID != reqRestID)//餐馆ID参数不同，检查地址会出错
            {
                //重定向（带参数返回）
                Response.Redirect("/Shop/Order/SuccessOrderInfo.aspx?orderId=" + general.OrderId.ToString() + "&restid=" + RestID.ToString());      
            }
                       
            if (general.UserId > 0)
            {
                RenderOrderList1(general.UserId);
                // A registered user's order is shown only to that same user. Anyone else is
                // redirected to /index.aspx.
                if (du.getUserID() == general.UserId)
                {                    
                   orderlink.HRef = "/Private/order.aspx?OrderId=" + OrderID + "&OrderType=" + general.OrderType + "";
                    sydania.Model.UserSimpleInfo simpleinfo = _user.GetUserSimpleInfo(general.UserId);
                    UserName = simpleinfo.NickName;
                    DeliverDate = general.DeliverDate;  //送餐时间

                    // deldate and deltime pass the delivery moment to client script as separate
                    // strings. The date format keeps its trailing space; the time is "HH:mm".
                    deldate.Value = DeliverDate.ToString("yyyy/MM/dd ");
                    deltime.Value = DeliverDate.ToString("HH:mm");
                    // On the same calendar day as the server clock, the text is like "今天 18:30".
                    // Any other day gets the full date, the zh-CN weekday name and the time.
                    if (DeliverDate.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
                    { DeliverDateString = "今天 " + DeliverDate.ToString("HH:mm"); }
                    else { DeliverDateString = DeliverDate.ToString("yyyy年M月d日") + " " + DeliverDate.ToString("dddd", new System.Globalization.CultureInfo("zh-CN")) + " " + DeliverDate.ToString("HH:mm"); }
                                        
                    // Total adds the delivery money to the order total. For example, 30 plus 5 is
                    // later shown as "35.00元（其中包含外送费：5元）".
                    Total = general.Total + general.DeliveryMoney;       //订单金额
                }
                else
                {
                    //重定向 index.aspx
                    Response.Redirect("/index.aspx");
                }
            }
            else
            {
                // For guest orders, the list is built from the cookie. The cookie must also
                // contain this OrderID, or the visitor is redirected.
                RenderOrderList2();

                Cookie co = new Cookie("orderNo", 60 * 240);
                string OrderNoArray = co.GetCookieData("OrderNoArray");
                if (OrderNoArray == string.Empty)
                {
                    //重定向 index.aspx
                    Response.Redirect("/index.aspx");
                }

                string[] fields = OrderNoArray.Split(',');
                int flag = 0;
                int Is_Temporary = 0;

                for (int i = 0; i < fields.Length; i++)
                {
                    if (int.Parse(fields[i]) == OrderID)
                    {
                        flag = 1;
                        break;
                    }
                }
                // On a match, the guest's name comes from OrderOther rather than from a user
                // account, and the order link points to the general order page.
                if (flag == 1)
                {
                    orderlink.HRef = "/Private/MyOrder.aspx";
                    OrderOtherInfo other = oot.GetInfo();
                    UserName = other.Name;
                    DeliverDate = general.DeliverDate;

                    deldate.Value = DeliverDate.ToString("yyyy/MM/dd ");
                    deltime.Value = DeliverDate.ToString("HH:mm");
                    if (DeliverDate.ToString("yyyy-MM-dd") == DateTime.Now.ToString("yyyy-MM-dd"))
                    { DeliverDateString = "今天 " + DeliverDate.ToString("HH:mm"); }
                    else { DeliverDateString = DeliverDate.ToString("yyyy年M月d日") + " " + DeliverDate.ToString("dddd", new System.Globalization.CultureInfo("zh-CN")) + " " + DeliverDate.ToString("HH:mm"); }

                    Total = general.Total + general.DeliveryMoney;       //订单金额
                    WhyMsg = "&nbsp;&nbsp;&nbsp;<a href=\"javascript:void(0)\" onmouseover=\"ShowMsg('msg');\" onmouseout=\"CloseMsg();\">为什么是0分！！！</a>";
                }
                else
                {
                     //重定向 index.aspx
                    Response.Redirect("/index.aspx");
                }
            }

            OrderIntegral = general.Integral;
            spnTotalIntegral.InnerHtml = OrderIntegral.ToString() + "分";

            // The promotion row for the delivery date is read by position: column 0 is a
            // multiplier and column 1 a fixed bonus. A positive multiplier takes priority; 12
            // points × 1.5 shows 18, rounded by the "0" format. Otherwise a positive bonus is
            // shown as stored. If the row is null or both values are 0, spactiveGet keeps its
            // markup.
            DataRow activeRow = order.GetActiveIntegral(DeliverDate);
            if (activeRow != null)
            {
                if (float.Parse(activeRow[0].ToString()) > 0f)
                {
                    spactiveGet.InnerHtml = " 活动将获得积分<span class='f_import'>" + (OrderIntegral * float.Parse(activeRow[0].ToString())).ToString("0") + "</span>分";
                }
                else if (float.Parse(activeRow[1].ToString()) > 0f)
                {
                    spactiveGet.InnerHtml = " 活动将获得积分<span class='f_import'>" + activeRow[1].ToString() + "</span>分";
                }
            }
                        
            if (general.DeliveryMoney > 0)
            {
                totanddelivery.InnerHtml = Total.ToString("0.00") + "元（其中包含外送费：" + general.DeliveryMoney + "元）";
            }
            else
            {
                totanddelivery.InnerHtml = Total.ToString("0.00") + "元";
            }
            
            sydania.BLL.UserOrderRate r = new sydania.BLL.UserOrderRate();
            RatePath = r.GetRestRatePath(restinfo.Rate);
            // CheckOrderAmount reads OrderID, so it must run after OrderID has been set above.
            CheckOrderAmount();
            //系统
            sydania.BLL.SydaniaClass d = new sydania.BLL.SydaniaClass();
            this.Page.Title = "订餐成功" + d.getTitle();
        }
    }



    /// <summary>
    /// 取得订单状态
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string GetState(int orderid)
    {
        // A state outside 0, 1, -1 and -2 leaves OrderState unchanged, so the method returns
        // whatever that field already held.
        sydania.Model.GeneralOrderInfo generalOrderInfo = order.GetGeneralOrderInfo(orderid);

        switch (generalOrderInfo.State)
        {
            case 0:
                OrderState = "待处理";
                break;
            case 1:
                OrderState = "已完成";
                break;
            case -1:
                OrderState = "已作废";
                break;
            case -2:
                OrderState = "虚假";
                break;
        }
        return OrderState;
    }
    /// <summary>
    /// 检查该订单是否已经评价
    /// </summary>
    private void CheckOrderAmount()
    {
        sydania.BLL.UserOrderRate ruseFor = new sydania.BLL.UserOrderRate();
        // A count of 0 or less means no rating exists yet, so the text invites one. Any positive
        // count shows the order as rated.
        int bol = ruseFor.CheckOrderAmount(OrderID);
        if (bol <= 0)
        {
            lblToRate.InnerHtml = "我要评价";
        }
        else
        {
            lblToRate.InnerHtml = "我已评价";
        }
    }

    /// <summary>
    /// 绘制订单列表(用户已有登录)
    /// </summary>
    private void RenderOrderList1(int UserId)
    {
        // Requests the first page of the user's orders, with the page size parsed from the hidden
        // hidOrderAmount field, so that field must hold an integer. Only orders dated today get a
        // row. Older ones add nothing, and a null entry ends the loop.
        sydania.Model.GeneralOrderParamsInfo generalOrderInfos = new sydania.Model.GeneralOrderParamsInfo();
        generalOrderInfos.UserId = UserId;
        generalOrderInfos.PageIndex = 1;
        generalOrderInfos.PageSize = int.Parse(this.hidOrderAmount.Value);        
        sydania.Model.OrderInfo orderModel = order.GetGeneralList(generalOrderInfos);       
        if (orderModel.GeneralOrderInfos.Count > 0)
        {
            OrderList.InnerHtml = "<div style=\"height:20px; background-color:#f1f1f1; padding-left:10px;\">订单号&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;下单时间</div>";
            for (int i = 0; i < orderModel.GeneralOrderInfos.Count; i++)
            {
                sydania.Model.GeneralOrderInfo generalOrderInfo = orderModel.GeneralOrderInfos[i];
                if (generalOrderInfo == null)
                {
                    break;
                }

                string strTag = "";
                string strCss = "orderDateTimeCss1";
                string str = "";

                if (Global.IsToday(generalOrderInfo.DateTime.ToString()))
                {
                    strTag = "import";
                    strCss = "orderDateTimeCss2";
                    str += "<div style=\"padding-left:10px; color:#ff0000; padding-top:5px;\"><a class=\"" + strTag + "\" href='/Private/MyOrder.aspx' target='_blank'>#" + generalOrderInfo.OrderId.ToString() + "</a>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<span class='orderDateTimeCss'>" + Global.GetTimeStr(generalOrderInfo.DateTime) + "</span></div>";
                }
                OrderList.InnerHtml += str;              
            }
        }
        else
        {
            // This message appears only when the query returned no orders at all. If every
            // returned order is older than today, only the header row shows.
            OrderList.InnerHtml = "您今天还没有订单!";
        }
    }
    /// <summary>
    /// 绘制订单列表(用户未登录)
    /// </summary>   
    private void RenderOrderList2()
    {
        // Uses the same cookie name and lifetime value as Page_Load and IsOrderInCookie, so all
        // three read the same list.
        Cookie co = new Cookie("orderNo", 60 * 240);

        string OrderNoArray = co.GetCookieData("OrderNoArray");
        if (OrderNoArray == string.Empty)
        {
            return;
        }

        string[] fields = OrderNoArray.Split(',');

        if (fields.Length > 0)
        {
            OrderList.InnerHtml = "<div style=\"height:20px; background-color:#f1f1f1; padding-left:10px;\">订单号&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;下单时间</div>";
            int count = 1;
            // Walks the cookie list backward from its last entry and shows at most hidOrderAmount
            // orders. For example, "5,8,9" with an amount of 2 checks 9, then 8. The first id that
            // does not parse, or that GetGeneralOrderInfo refuses, stops the walk rather than
            // being skipped.
            for (int i = fields.Length; i > 0; i--, count++)
            {
                if (count > int.Parse(this.hidOrderAmount.Value))
                {
                    break;
                }

                int orderInt = -1;
                if (!int.TryParse(fields[i - 1], out orderInt))
                {
                    break;
                }
                sydania.Model.GeneralOrderInfo generalOrderInfo = GetGeneralOrderInfo(orderInt);
                if (generalOrderInfo == null)
                {
                    break;
                }
                string strTag = "";
                string strCss = "orderDateTimeCss1";
                string str = "";

                if (Global.IsToday(generalOrderInfo.DateTime.ToString()))
                {
                    strTag = "import";
                    strCss = "orderDateTimeCss2";
                    str += "<div style=\"padding-left:10px; color:#ff0000; padding-top:10px;\"><a class=\"" + strTag + "\" href='/Private/MyOrder.aspx' target='_blank'>#" + generalOrderInfo.OrderId.ToString() + "</a>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<span class='orderDateTimeCss'>" + Global.GetTimeStr(generalOrderInfo.DateTime) + "</span></div>";
                }
                OrderList.InnerHtml += str;
            }
        }
        else
        {
            OrderList.InnerHtml = "您今天还没有下订单!";
        }
    }
    [AjaxPro.AjaxMethod]
    public sydania.Model.GeneralOrderInfo GetGeneralOrderInfo(int OrderId)
    {
        // Returns the order only to the person it belongs to. A registered order needs the
        // logged-in user id to match. A guest order, with UserId 0 or less, needs its id in the
        // cookie list. Every other case, including an unknown id, returns null.
        sydania.Model.GeneralOrderInfo info = order.GetGeneralOrderInfo(OrderId);
        if (info == null)
        {
            return null;
        }
        if (info.UserId > 0)
        {
            return du.getUserID() == info.UserId ? info : null;
        }
        return IsOrderInCookie(OrderId) ? info : null;
    }

    private bool IsOrderInCookie(int OrderId)
    {
        Cookie co = new Cookie("orderNo", 60 * 240);
        string OrderNoArray = co.GetCookieData("OrderNoArray");
        if (string.IsNullOrEmpty(OrderNoArray))
        {
            return false;
        }
        // Entries that are not integers are skipped rather than throwing, so a damaged cookie
        // simply gives no match.
        foreach (string field in OrderNoArray.Split(','))
        {
            int id;
            if (int.TryParse(field, out id) && id == OrderId)
            {
                return true;
            }
        }
        return false;
    }    
}
