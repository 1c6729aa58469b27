/*
 * A page that lists gifts one page at a time, filtered by gift class and a MyGift flag. Page_Load
 * stores giftClassID (default -1) in lblGiftClass and MyGift (default 0) in hdMyGift. It then
 * calls dltBind, which parses those control values back into a GiftInfo and binds the results of
 * GetGiftDataPage to rep. rpt_ItemDataBound formats the price labels of each bound row.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using PageInfoControl;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class private_UserIntegralExchangeTemplate : System.Web.UI.Page
{
    private int pageNo = 1;
    private string startDate = "";
    private string endDate = "";

    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }

    sydaniaUser du = new sydaniaUser();
    protected void Page_Load(object sender, EventArgs e)
    {
        pageNo = Global.RequestInt("pageNo", 1);

        // The value is stored as text and parsed back in dltBind. RequestInt always yields an int
        // here, so that int.Parse succeeds.
        lblGiftClass.Text = Global.RequestInt("giftClassID", -1).ToString();

        hdMyGift.Value = Global.RequestInt("MyGift", 0).ToString();

        dltBind();
    }
    private void dltBind()
    {
        MyPageControl1.CurrentPageIndex = pageNo;

        Gift gift = new Gift();
        GiftInfo info = new GiftInfo();
        info.ClassID = int.Parse(lblGiftClass.Text);
        info.MyGift = int.Parse(hdMyGift.Value);
        // The index comes from the pager, which was set to pageNo just above.
        info.PageIndex = MyPageControl1.CurrentPageIndex;
        info.PageSize = MyPageControl1.PageSize;

        DataTableData data = gift.GetGiftDataPage(info);
        rep.DataSource = data.Data;
        rep.DataBind();

        // With no records, the pager is hidden and lblMsg is shown.
        if (data.RecordCount > 0)
        {
            MyPageControl1.TotalRecord = data.RecordCount;
        }
        else
        {
            MyPageControl1.Visible = false;
            lblMsg.Visible = true;
        }
    }

    protected void rpt_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblExpend = (Label)e.Item.FindControl("lblExpend");
            Label lblSpread = (Label)e.Item.FindControl("lblSpread");
            Label lblName = (Label)e.Item.FindControl("lblName");
            Label lblUserValue = (Label)e.Item.FindControl("lblUserValue");
            // The zero checks run on the raw bound text before the prefixes are added, and they
            // are exact string matches. So "0.0" would stay visible while "0.00" is hidden. Hidden
            // labels still get their prefix text.
            if (lblExpend.Text == "0") {
                lblExpend.Visible = false;
            }
            if (lblSpread.Text == "0")
            {
                lblSpread.Visible = false;
            }
            if (lblUserValue.Text == "0.00")
            {
                lblUserValue.Visible = false;
            }
            lblExpend.Text = "需要积分：<span style='color:red;'>" + lblExpend.Text + "分</span><BR>";
            lblSpread.Text = "需要金豆：<span style='color:red;'>" + lblSpread.Text + "个</span><BR>";
            lblUserValue.Text = "会员价格：<span style='color:red;'>" + lblUserValue.Text + "元</span><BR>";
            // The gift name is shortened through UserMenu.CutString with a length argument of 14.
            lblName.Text = UserMenu.CutString(lblName.Text,14);
        }
    }
}
