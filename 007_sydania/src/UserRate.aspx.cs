/*
 * Order-rating page. On every load it reads the order id from the query string, shows it, and
 * checks that the visitor may rate that order, redirecting to the home page if not. Ownership is
 * decided by matching the order's user id for a logged-in user, or by finding the id in a
 * comma-separated cookie list for an anonymous one. IsOwnOrder repeats this check as a boolean for
 * GetUserOrderList. Script then loads an existing rating, saves a new or changed one with a score
 * of -1, 0 or 1, and runs a date check on a rating's update time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.Model;

public partial class UserRate_UserRate : System.Web.UI.Page
{
    UserOrderRate userRate = new UserOrderRate();
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    sydania.BLL.User objuser = new sydania.BLL.User();
    protected void Page_Load(object sender, EventArgs e)
    {
        AjaxPro.Utility.RegisterTypeForAjax(typeof(UserRate_UserRate));
        // The id makes a round trip through the span's text: the number is written as a string and
        // parsed back with Convert.ToInt32 for CheckOrder.
        spOrderId.InnerHtml = Global.RequestInt("orderId", 0).ToString();
        CheckOrder(Convert.ToInt32(spOrderId.InnerHtml));
    }
    /// <summary>
    /// 显示信息
    /// </summary>
    private void ShowMessage(string mess)
    {
        // The message is concatenated directly into a JavaScript alert, and a full-width
        // exclamation mark is always appended. Because the type and key "Startup" are fixed, only
        // the first registration in a request is emitted.
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }

    /// <summary>
    /// 检查此订单是否合法(如果已登录,检查订单是否属于当前用户;没登录,检查cookie中是否有此订单号)
    /// </summary>
    private void CheckOrder(int OrderID)
    {
        // Three cases each lead to a message and a redirect to /index.aspx: a null order, a
        // logged-in user who isn't the owner, or an anonymous visitor whose cookie lacks the id.
        GeneralOrderInfo orderInfo = GetOrderInfo(OrderID);
        if (orderInfo == null)
        {
            ShowMessage("此订单号不存在!");
            Response.Redirect("/index.aspx");
        }
        else
        {
            spRestName.InnerHtml = orderInfo.RestName;
            _RName.InnerHtml = orderInfo.RestName;
            // An IsLogin result of 1 marks a logged-in user. Any other value falls through to the
            // cookie check.
            if (du.IsLogin() == 1)
            {
                if (orderInfo.UserId != du.getUserID())
                {
                    ShowMessage("此订单不是您的订单!");
                    Response.Redirect("/index.aspx");
                }
                else
                {
                }
            }
            else
            {
                // Anonymous ownership comes from the OrderNoArray entry of the orderNo cookie, a
                // comma-separated list of order ids.
                Cookie cookieOrderNo = new Cookie("orderNo", 4 * 60 * 60);
                //获取cookie里面的orderno
                string orderno = cookieOrderNo.GetCookieData("OrderNoArray");
                if (orderno == string.Empty)
                {
                    ShowMessage("您还没有下订单,不能对餐馆进行评价!");
                    Response.Redirect("/index.aspx");
                }
                // Example: a cookie value of "101,205" with OrderID 205 sets exit to 1 on the
                // second entry, so the visitor stays. int.Parse throws on any entry that isn't
                // numeric.
                string[] strOrderNoArray = orderno.Split(',');
                int cnt = 0, exit = 0;
                //如果当前订单号在cookie中，则合法
                for (int i = 0; i < strOrderNoArray.Length; i++)
                {
                    if (int.Parse(strOrderNoArray[i]) == OrderID)
                    {
                        exit = 1;
                        break;
                    }
                }
                if (exit == 0)
                {
                    ShowMessage("您还没有下订单,不能对餐馆进行评价!");
                    Response.Redirect("/index.aspx");
                }
                else
                {
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when the order exists and either belongs to the logged-in user or appears
    /// in the anonymous visitor's cookie list. Unlike CheckOrder it compares trimmed strings, so "
    /// 205" matches 205 and a non-numeric entry is just skipped. It never shows a message or
    /// redirects.
    /// </summary>
    private bool IsOwnOrder(int OrderID)
    {
        GeneralOrderInfo orderInfo = GetOrderInfo(OrderID);
        if (orderInfo == null) { return false; }
        if (du.IsLogin() == 1) { return orderInfo.UserId == du.getUserID(); }
        Cookie cookieOrderNo = new Cookie("orderNo", 4 * 60 * 60);
        string orderno = cookieOrderNo.GetCookieData("OrderNoArray");
        if (string.IsNullOrEmpty(orderno)) { return false; }
        foreach (string s in orderno.Split(','))
        {
            if (s.Trim() == OrderID.ToString()) { return true; }
        }
        return false;
    }

    /// <summary>
    /// 获得订单评价
    /// </summary>
    /// <param name="orderId">订单ID</param>
    /// <returns>订单评价</returns>
    [AjaxPro.AjaxMethod]
    public UserOrderRateInfo GetUserOrderList(int orderId)
    {
        // A caller who can't show ownership gets null, the same result as when no rating row
        // exists.
        if (!IsOwnOrder(orderId))
        {
            return null;
        }
        UserOrderRateInfo res = null;
        UserOrderRateInfo cond = new UserOrderRateInfo();
        cond.OrderId = orderId;
        cond.Amount = -3;
        DataSet ds = userRate.GetUserOrderRateData(cond);
        // Only the first row of the first table is used. A null DataSet or an empty table gives
        // null.
        if (ds == null || ds.Tables[0].Rows.Count == 0)
        {
            return null;
        }
        DataTable dtResult = ds.Tables[0];
        DataRow rateDr = dtResult.Rows[0];
        res = new UserOrderRateInfo();
        res.Id = Convert.ToInt32(rateDr["id"]);
        res.Amount = Convert.ToInt32(rateDr["amount"]);
        // Address, restaurant name and remark are HTML-encoded before going back to script.
        // Mobile, phone, user name and email are returned as stored.
        res.Address = Global.HtmlEncode(rateDr["address"].ToString());
        res.Mobile = rateDr["Mobile"].ToString();
        res.Phone = rateDr["phone"].ToString();
        res.UserName = rateDr["userName"].ToString();
        res.UserEmail = rateDr["userEmail"].ToString();
        res.RestId = Convert.ToInt32(rateDr["restId"]);
        res.RestName = Global.HtmlEncode(rateDr["restName"].ToString());
        res.Remark = Global.HtmlEncode(rateDr["remark"].ToString());
        res.UpdateTime = rateDr["updatetime"].ToString();
        res.IsDelete = Convert.ToInt32(rateDr["isDelete"]);
        // Amount maps to a display label: 1 gives the positive label, -1 the negative one, and
        // anything else, 0 included, the neutral one.
        if (res.Amount == 1)
        {
            res.AmountName = "好评（加1分）";
        }
        else if (res.Amount == -1)
        {
            res.AmountName = "差评（减1分）";
        }
        else
        {
            res.AmountName = "中评（不加分）";
        }

        return res;
    }

    [AjaxPro.AjaxMethod]
    public int AddOrUpdate(int id, int orderId, int amount, string userEmail, string remark)
    {
        // Scores outside -1..1 are rejected with -4 before anything is read or saved; for example,
        // amount 2 returns -4.
        if (amount < -1 || amount > 1) { return -4; }
        sydania.Model.UserOrderRateInfo info = new sydania.Model.UserOrderRateInfo();

        sydania.BLL.User objuser = this.objuser;
        //获得登陆用户的信息，主要用于获得userNickName
        int userId = du.getUserID();
        // User info is looked up only for a positive user id, so an anonymous rater ends up with
        // an empty nickname.
        sydania.Model.UserInfo userinfo = userId > 0 ? objuser.GetUserInfo(userId.ToString()) : null;
        info.Id = id;
        info.OrderId = orderId;
        info.UserId = du.getUserID();
        info.Amount = amount;
        info.UserEmail = userEmail;
        info.Remark = remark;
        info.UserNickName = userinfo == null ? "" : userinfo.NickName;
        // id and orderId are passed through as sent, and the business layer's result code goes
        // back to script unchanged.
        return userRate.AddOrUpdateUserOrderRate(info);
    }

    /// <summary>
    /// Loads the order record. CheckOrder and IsOwnOrder treat a null result as a missing order.
    /// </summary>
    public sydania.Model.GeneralOrderInfo GetOrderInfo(int OrderID)
    {
        sydania.BLL.Order objOrder = new sydania.BLL.Order();
        return objOrder.GetGeneralOrderInfo(OrderID);
    }

    [AjaxPro.AjaxMethod]
    public bool CheckOrderInDay(string rateUpdateTime)
    {

        // Passes the rating's update time, as text, to UserOrderRate.CheckDate and returns its
        // verdict.
        return userRate.CheckDate(rateUpdateTime);
    }
}
