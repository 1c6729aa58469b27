/*
 * Shows a restaurant's one-price meal offer and registers AjaxPro methods that client script calls
 * for login state, eligibility and the user's nickname. Page_Load loads the offer rule for the
 * restId query value. It shows the order image only when the current time is inside both the
 * rule's date range and the daily window held in two hidden fields. Otherwise it shows the
 * not-eligible block, or hides the meal block altogether. CheckOnePrice reloads the rule on each
 * call and returns a numeric code as text, so it does not depend on state left by Page_Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model.Activity.OnePrice;
using sydania.BLL.Activity;
using Brettle.Web.NeatUpload;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using AjaxPro;
using OrderInfo = sydania.Model.Activity.OnePrice.OrderInfo;

public partial class Controls_Shop_OnePrice : System.Web.UI.UserControl
{
    private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    private RuleInfo ruleInfo = new RuleInfo();
    private OrderInfo onePriceOrderInfo = new OrderInfo();
    private sydania.BLL.Activity.OnePrice op = new sydania.BLL.Activity.OnePrice();
    public int RestID = 0;

    /// <summary> 用户信息对象 </summary>
    private UserSimpleInfo userSimpleInfo = new UserSimpleInfo();
    private User user = new User();

    /// <summary> 登陆用户昵称 </summary>
    public string Nickname = "";

    /// <summary>
    /// 页面加载事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registering the control's type lets client script call the methods marked [AjaxMethod]
        // below.
        Utility.RegisterTypeForAjax(typeof(Controls_Shop_OnePrice));
        RestID = int.Parse(sydania.Utility.Global.RequestInt("restId"));
        ruleInfo = op.GetRuleInfoByRestId(RestID);//判断是否是一口价订单
        // The "{0}" placeholder in the link's markup address is replaced with the restaurant id.
        lnkOnePrice.HRef = lnkOnePrice.HRef.Replace("{0}", RestID.ToString());
        if (ruleInfo != null)
        {
            // Both ends of the rule's overall date range are inclusive.
            if (DateTime.Now >= ruleInfo.BeginTime && DateTime.Now <= ruleInfo.EndTime)
            {
                // Each daily bound is today's date text joined with a hidden field's time text, so
                // "11:00" becomes today at 11:00. DateTime.Parse throws if a hidden field holds
                // text it cannot read. Both bounds are inclusive.
                if (DateTime.Now >= DateTime.Parse(DateTime.Now.Date.ToString("yyyy-MM-dd") + " " + hidOnePriceBeginTime.Value) && DateTime.Now <= DateTime.Parse(DateTime.Now.Date.ToString("yyyy-MM-dd") + " " + hidOnePriceEndTime.Value))
                {
                    //有资格
                    divOnePriceNo.Visible = false;
                    divOnePriceImg.Visible = true;
                }
                else
                {
                    //无资格
                    divOnePriceNo.Visible = true;
                    divOnePriceImg.Visible = false;
                }
            }
            else
            {
                // Outside the rule's date range the whole meal block is hidden. The picture and
                // name below are still assigned.
                divOnePriceMeal.Visible = false;
            }
            imgMeal.Src = ruleInfo.PhotoPath;
            imgMeal.Alt = ruleInfo.MenuName;
            divMealName.InnerHtml = ruleInfo.MenuName;
            divMealName.Attributes.Add("title", ruleInfo.MenuName);
        }
        else
        {
            // A restaurant with no rule gets no meal block at all.
            divOnePriceMeal.Visible = false;
        }


    }
    [AjaxMethod]
    public int IsLogin()
    {
        // Callers treat a result greater than zero as logged in, as CheckOnePrice does.
        return du.IsLogin();
    }
    /// <summary>
    /// 检查用户是否有订一口价
    /// </summary>
    /// <param name="restID">餐厅ID</param>
    /// <returns>
    /// -1：未登录
    /// -2：没有一口价菜品
    /// -3：不在限制时间订购
    /// -4:订过1套了
    /// -5:超过总数
    /// </returns>
    [AjaxMethod]
    public string CheckOnePrice(int restID, string PriceBeginTime, string OnePriceEndTime)
    {
        // The checks run in the listed order, and the first one that fails decides the code
        // returned.
        if (du.IsLogin() <= 0)
        {
            return "-1";
        }
        else
        {
            ruleInfo = op.GetRuleInfoByRestId(restID);
            // A missing rule, or a menu name that is null or only spaces, counts as having no
            // one-price dish.
            if (ruleInfo == null || ruleInfo.MenuName == null || ruleInfo.MenuName.Trim().Length == 0)
            {
                return "-2";
            }

            if (DateTime.Now < ruleInfo.BeginTime || DateTime.Now > ruleInfo.EndTime)
            {
                return "-3";
            }
            else
            {
                // Here the daily window comes from the caller's arguments, not the hidden fields.
                // With "11:00" and "13:00", a call at 13:05 returns "-3".
                if (DateTime.Now < DateTime.Parse(DateTime.Now.Date.ToString("yyyy-MM-dd") + " " + PriceBeginTime) || DateTime.Now > DateTime.Parse(DateTime.Now.Date.ToString("yyyy-MM-dd") + " " + OnePriceEndTime))
                {
                    return "-3";
                }
                else
                {
                    // Any order already placed by this user at this restaurant today gives "-4".
                    int UserOrderCount = op.GetOrderListAmount(du.getUserID(), restID, DateTime.Now.Date);
                    if (UserOrderCount >= 1)
                    {
                        return "-4";
                    }
                    // With a rule Count of 20, the 20th order for today already makes this return
                    // "-5".
                    int TotalOrderCount = op.GetOrderListAmount(0, restID, DateTime.Now.Date);
                    if (TotalOrderCount >= ruleInfo.Count)
                    {
                        return "-5";
                    }
                }
            }
        }
        // "1" means every check passed and the user may order.
        return "1";
    }
    [AjaxMethod]
    public string GetNickname()
    {
        string str = "";
        // A caller that is not logged in gets an empty string rather than an error.
        if (du.IsLogin() > 0)
        {
            userSimpleInfo = user.GetUserSimpleInfo(du.getUserID());
            str = userSimpleInfo.NickName;
        }
        return str;
    }
}
