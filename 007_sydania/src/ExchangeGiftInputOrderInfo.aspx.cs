/*
 * Renders the order-entry step for exchanging a gift. On first load it calls checkLogin, reads
 * giftid and quantity, and shows unit and total costs in points, 金豆 and member price. It also
 * shows the user's balances and prefills their name and mobile. Bad input or an unknown gift
 * redirects to the gift list. AjaxPro methods serve the client script: balances, delivery
 * addresses, and Add, which saves the order. Add recomputes the totals on the server through
 * GetOrderTotals and turns the negative result codes of GiftOrderAdd into messages.
 */
using System;
using sydania.BLL;
using sydania.Model;
using System.Data;
using AjaxPro;
using System.Collections.Generic;
using Ajax;

public partial class User_Gift_ExchangeGiftInputOrderInfo : System.Web.UI.Page
{   
    private Gift gift = new Gift();
    IntegralInfo userItInfo = new IntegralInfo();
    private sydaniaUser du = new sydaniaUser();
    private Integral integral = new Integral();
    private User user = new User();

    /// <summary>
    /// Set from the giftid and quantity request values on first load only; on postbacks they keep
    /// their initial 0.
    /// </summary>
    public int Gid = 0;
    public int Quantity = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        // Forbids storing the response, so a cached copy of this form and its totals is not
        // reused.
        Response.Cache.SetNoStore();
        if (!IsPostBack)
        {            
            du.checkLogin();
            //注册Ajax的方法
            AjaxPro.Utility.RegisterTypeForAjax(typeof(User_Gift_ExchangeGiftInputOrderInfo));

            // The stylesheet link is built from the same template folder as the other pages.
            this.lnkJFSC.Href = "~/Template/" + vh.getTemplate() + "/css/jifenshangcheng.css";
            Gid = sydania.Utility.Global.RequestInt("giftid", 0);
            Quantity = sydania.Utility.Global.RequestInt("quantity", 0);
            // Unless both values are positive, the user is sent back to the gift list.
            // Response.Redirect(url) ends the request there, so nothing below runs.
            if(Gid>0&&Quantity>0)
            {
            getgifInfo(Gid,Quantity);
            }
            else
            {
                Response.Redirect("/User/Gift/GiftList.aspx");
            }
            IntegralInfo ii = GetIntegralInfo();
            // The "0" format rounds to a whole number, e.g. 1234.6 shows as 1235.
            lblIntegralExpendValue.InnerHtml = ii.ExpendIntegral.ToString("0") + "分";
            LblIntegralSpreadValue.InnerHtml = ii.SpreadIntegral.ToString() + "金豆";
               this.Page.Title = this.Page.Title + new SydaniaClass().getTitle();
               GetUserInfo();
        }
    }

    /// <summary>
    ///计算并显示兑换礼品
    /// </summary>
    /// <param name="id"></param>
    private void getgifInfo(int id,int Qy)
    {
        // Looks the gift up by ID with ClassID -1; only the first returned row is read.
        GiftInfo info = new GiftInfo();
        info.ID = id;
        info.ClassID = -1;
        DataTable giftInfo = gift.GetGiftTable(info);
        if (giftInfo != null && giftInfo.Rows.Count > 0)
        {
            spquantity.InnerHtml = Qy.ToString();
            gifnum.InnerHtml = Qy.ToString() + "个";
            gifname.InnerHtml = giftInfo.Rows[0]["name"].ToString();
            decimal ug;
            // Each cost line appears only when its unit price is positive. Example: ExpendIntegral
            // 50 and Qy 3 show 50 per unit and a total of 150.
            if (decimal.Parse(giftInfo.Rows[0]["ExpendIntegral"].ToString()) > 0)
            { 
            // This branch assigns jiage and the later branches append to it. If points are 0, the
            // 金豆 line starts the text.
            jiage.InnerHtml="需要积分：" + giftInfo.Rows[0]["ExpendIntegral"].ToString() + "分<br />";
            ug = decimal.Parse(giftInfo.Rows[0]["ExpendIntegral"].ToString());
            ug = ug * Qy;
            huafei.InnerHtml = "扣除的总积分：" + ug + "分<br/>";
            }
            decimal ug1;
            if (decimal.Parse(giftInfo.Rows[0]["SpreadIntegral"].ToString()) > 0)
            {
                jiage.InnerHtml = jiage.InnerHtml + "需要金豆：" + giftInfo.Rows[0]["SpreadIntegral"].ToString() + "个<br />";
            ug1 = decimal.Parse(giftInfo.Rows[0]["SpreadIntegral"].ToString());
            ug1 = ug1 * Qy;
            jindou.InnerHtml = "扣除的总金豆：" + ug1 + "个<br/>";
            }
            if (decimal.Parse(giftInfo.Rows[0]["UserValue"].ToString()) > 0)
                jiage.InnerHtml = jiage.InnerHtml + "会员价格：" + decimal.Parse(giftInfo.Rows[0]["UserValue"].ToString()) + "元";
            string RMBstr ="";
            // The total member price is unit price times quantity; at 0 the RMB element is
            // emptied.
            if (decimal.Parse(giftInfo.Rows[0]["UserValue"].ToString()) * Qy > 0)
            {
                RMBstr = "支付的会员价格："+ decimal.Parse(giftInfo.Rows[0]["UserValue"].ToString()) * Qy+"元";
            }
            else 
            {
                 RMBstr = "";
            }
            RMB.InnerHtml=RMBstr;
            // The hidden totals are filled even when a price is 0 (giving "0"), so all three
            // fields always hold a number after a successful lookup.
            TotalExIt.Value =(decimal.Parse(giftInfo.Rows[0]["ExpendIntegral"].ToString()) * Qy).ToString();
            TotalSpIt.Value = (decimal.Parse(giftInfo.Rows[0]["SpreadIntegral"].ToString()) * Qy).ToString();
            TotalUserValue.Value = (decimal.Parse(giftInfo.Rows[0]["UserValue"].ToString()) * Qy).ToString();
        }
        else
        {
            // A gift ID with no matching row also returns to the gift list.
            Response.Redirect("/User/Gift/GiftList.aspx");
        }

    }
    /// <summary>
    /// 绑定个人信息
    /// </summary>
    private void GetUserInfo()
    {
        // This local user hides the field of the same name. The name and phone come from the
        // UserDetail of the record for the current user id.
        User user = new User();
        UserInfo uInfo = new UserInfo();

        uInfo = user.GetUserInfo(du.getUserID().ToString());
        inUserName.Value = uInfo.UserDetail.TrueName;
        Phone.Value = uInfo.UserDetail.Mobile;
    }

    ///Aiax
    /// <summary>
    /// 获取用户积分
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public IntegralInfo GetIntegralInfo()
    {
        // Also keeps the result in the userItInfo field. Page_Load uses the same method for the
        // balance labels.
        userItInfo = integral.GetIntegralAll(du.getUserID());
        return userItInfo;
    }

    /// <summary>
    /// 获取配送地址
    /// </summary>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public IList<UserAddressInfo> GetAddressList()
    {
        int userId = du.getUserID();
        return user.GetAddressList(userId);
    }
    /// <summary>
    /// 保存兑换礼品订单
    /// </summary>
    /// <param name="IDS"></param>
    /// <param name="amountS"></param>
    /// <param name="trueName"></param>
    /// <param name="phone"></param>
    /// <param name="address"></param>
    /// <param name="postCode"></param>
    /// <param name="note"></param>
    /// <param name="exit"></param>
    /// <param name="uservalue"></param>
    /// <param name="spit"></param>
    /// <returns></returns>
    [AjaxPro.AjaxMethod]
    public string Add(string IDS, string amountS, string trueName, string phone,
                    string address, string postCode, string note, float exit, float uservalue, float spit)
    {
        // The exit, spit and uservalue arguments are replaced by totals recomputed from the gift
        // records. If IDS or amountS can't be parsed or priced, the generic failure text is
        // returned.
        if (!GetOrderTotals(IDS, amountS, out exit, out spit, out uservalue))
        {
            return "提交失败！";
        }
        GiftOrderInfo order = new GiftOrderInfo();
        // Quotes are stripped and a trailing comma is added, e.g. "5,7" becomes "5,7,".
        order.IDS = IDS.Trim().Replace("'", "") + ",";
        order.AmountS = amountS.Trim().Replace("'", "") + ",";

        order.TrueName = trueName.Trim();
        order.Phone = phone.Trim();
        order.Address = address.Trim();
        order.PostCode = postCode.Trim();
        order.Note = note.Trim();
        order.TotalExpend = exit;
        order.TotalSpread = spit;
        // Sum adds points and 金豆 only; the member price is stored apart in UserValue.
        order.Sum = exit + spit;
        order.UserID = du.getUserID();
        order.UserValue = uservalue;
        
        // -1 means too few points, -2 too little stock, and -3 failure. Any other value is
        // returned to the client as text.
        double res = gift.GiftOrderAdd(order);
        if (res == -1)
        {
            return "您的积分不足！";
        }
        else if (res == -2)
        {
            return "库存不够，提交失败！";
        }
        else if (res == -3)
        {
            return "提交失败！";
        }
        else
        {
            return res.ToString();
        }
    }

    /// <summary>
    /// 根据礼品编号和数量计算订单所需的积分、金豆和会员价格
    /// </summary>
    private bool GetOrderTotals(string IDS, string amountS, out float exit, out float spit, out float uservalue)
    {
        // The outputs are zeroed first, so every false return leaves all three at 0.
        exit = 0;
        spit = 0;
        uservalue = 0;
        if (IDS == null || amountS == null)
            return false;
        // Quotes are removed and empty entries dropped, so "5,,7," yields 5 and 7.
        string[] idList = IDS.Trim().Replace("'", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        string[] amountList = amountS.Trim().Replace("'", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        // IDs and amounts pair by position, so both lists must be non-empty and of equal length.
        if (idList.Length == 0 || idList.Length != amountList.Length)
            return false;
        decimal totalExpend = 0, totalSpread = 0, totalUserValue = 0;
        for (int i = 0; i < idList.Length; i++)
        {
            int gid, qty;
            // One non-integer or non-positive ID or quantity rejects the whole order.
            if (!int.TryParse(idList[i].Trim(), out gid) || !int.TryParse(amountList[i].Trim(), out qty) || gid <= 0 || qty <= 0)
                return false;
            GiftInfo info = new GiftInfo();
            info.ID = gid;
            info.ClassID = -1;
            // Each gift is looked up on its own; one unknown ID fails the whole calculation.
            DataTable giftInfo = gift.GetGiftTable(info);
            if (giftInfo == null || giftInfo.Rows.Count <= 0)
                return false;
            // Example: IDS "5,7" and amountS "2,1" with ExpendIntegral 100 and 40 give totalExpend
            // 2×100 + 1×40 = 240.
            totalExpend += decimal.Parse(giftInfo.Rows[0]["ExpendIntegral"].ToString()) * qty;
            totalSpread += decimal.Parse(giftInfo.Rows[0]["SpreadIntegral"].ToString()) * qty;
            totalUserValue += decimal.Parse(giftInfo.Rows[0]["UserValue"].ToString()) * qty;
        }
        // The sums stay in decimal and are cast to float only once, at the end.
        exit = (float)totalExpend;
        spit = (float)totalSpread;
        uservalue = (float)totalUserValue;
        return true;
    }
}
