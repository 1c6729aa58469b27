/*
 * Shows up to eight gifts in the rep repeater on every load, fetched with IsCommend 1, ClassID -1
 * and page 1. When none come back it shows a "no recommended gifts" notice. Page_Load reads pageNo
 * from the query string before binding. The two ItemDataBound handlers apply identical formatting
 * to each data row. They hide any price label whose raw bound value is zero, wrap the values in
 * labelled red HTML, and shorten the gift name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;
using sydania.Model;
using sydania.BLL;

public partial class User_Gift_ExchangeGiftDefault : System.Web.UI.Page
{
    private int pageNo = 1;
    private string startDate = "";
    private string endDate = "";

    private sydaniaUser du = new sydaniaUser();

    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        pageNo = Global.RequestInt("pageNo", 1);
        dltBind();
    }
    private void dltBind()
    {
        Gift gi = new Gift();
        GiftInfo info = new GiftInfo();
        info.ClassID = int.Parse("-1"); info.PageIndex = 1; info.PageSize = 8; info.IsCommend = 1;
        DataTableData data = gi.GetGiftDataPage(info);

        // A RecordCount of 0 only sets the notice; binding still runs, so the repeater renders
        // with no rows.
        if (data.RecordCount == 0)
        {
            nonew.Text = "暂时没有推荐礼品！";
        }
        rep.DataSource = data.Data;
        rep.DataBind();
    }
    protected void rpt_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator items carry no price labels, so only data rows are
        // formatted.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblExpend = (Label)e.Item.FindControl("lblExpend");
            Label lblSpread = (Label)e.Item.FindControl("lblSpread");
            Label lblName = (Label)e.Item.FindControl("lblName");
            Label lblUserValue = (Label)e.Item.FindControl("lblUserValue");
            // The zero checks must run before the text is rewritten, because afterwards the label
            // no longer equals "0". For example, an ExpendIntegral of 120 stays visible and
            // becomes 需要积分：120分 in red, while 0 is hidden.
            if (lblExpend.Text == "0")
            {
                lblExpend.Visible = false;
            }
            if (lblSpread.Text == "0")
            {
                lblSpread.Visible = false;
            }
            // The member price is matched against the two-decimal text "0.00", so this check
            // depends on the bound value being formatted that way; a plain "0" would stay visible.
            if (lblUserValue.Text == "0.00")
            {
                lblUserValue.Visible = false;
            }
            lblExpend.Text = "需要积分：<span style='color:red;'>" + lblExpend.Text + "分</span><BR>";
            lblSpread.Text = "需要金豆：<span style='color:red;'>" + lblSpread.Text + "个</span><BR>";
            lblUserValue.Text = "会员价格：<span style='color:red;'>" + lblUserValue.Text + "元</span><BR>";
            // The name is shortened with UserMenu.CutString and a length of 14 after the price
            // labels are done; the name needs no zero check.
            lblName.Text = UserMenu.CutString(lblName.Text,14);
        }
    }

    /// <summary>
    /// Applies exactly the same hiding and formatting steps as rpt_ItemDataBound, so a change to
    /// one needs the same change in the other to keep both lists alike.
    /// </summary>
    protected void cmd_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Label lblExpend = (Label)e.Item.FindControl("lblExpend");
            Label lblSpread = (Label)e.Item.FindControl("lblSpread");
            Label lblName = (Label)e.Item.FindControl("lblName");
            Label lblUserValue = (Label)e.Item.FindControl("lblUserValue");
            if (lblExpend.Text == "0")
            {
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
            lblName.Text = UserMenu.CutString(lblName.Text, 14);
        }
    }
}
