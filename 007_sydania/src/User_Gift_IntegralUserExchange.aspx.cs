/*
 * Lists the logged-in user's gift exchange orders, with filters, paging and state changes.
 * Page_Load calls checkLogin, registers for Ajax, picks divContent or divDemo from two checks on
 * vh, sets the email filter and binds on first load. DataListBd1 shows page 1 of a fresh query.
 * DataListBd2 re-runs it with the search values saved in ViewState and shows the pager's current
 * page. Item commands move an order to voided (-1), processing (1) or done (2), then rebind.
 * PreRender relabels the states and disables buttons that no longer apply.
 */
using System;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Ajax;

public partial class User_Gift_IntegralUserExchange : System.Web.UI.Page
{
    private sydania.BLL.admin.AdminUser au = new sydania.BLL.admin.AdminUser();
    private sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    private SystemLog sl = new SystemLog();
    public string OrderInfo_ContentCss = "";
    public string OrderInfo_HeaderCss = "";
    /// <summary>
    /// A new filter is made each request. Page_Load sets Email before any handler runs, so every
    /// query built from it carries the current user's email.
    /// </summary>
    giftOrderInfoParam param = new giftOrderInfoParam();
    sydania.BLL.admin.AdminIntegral Ai = new sydania.BLL.admin.AdminIntegral();
    /// <summary>
    /// Recomputed on each bind; Pagecount and RecordNum are also kept in ViewState.
    /// </summary>
    private int Pagesize;
    private int Pagecount;
    private int RecordNum;
    private int StartRecordIndex;
    private int EndRecordIndex;

    private void ShowMessage(string mess)
    {
        // The script is registered under the fixed key "Startup", so only the first message in a
        // response is emitted. A full-width exclamation mark is appended.
        Page.ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");

    }   

    protected void Page_Load(object sender, EventArgs e)
    {
       du.checkLogin();
       Ajax.Utility.RegisterTypeForAjax(typeof(User_Gift_IntegralUserExchange));

         GarnoLix.ValidateHelper vh = new GarnoLix.ValidateHelper();
        
         vh.User_Gift_IntegralUserExchange_Page_Load<User_Gift_IntegralUserExchange>();
         // Content shows only when both checks return true; otherwise the demo block replaces it.
         if (vh.User_Gift_IntegralUserExchange_Page_Load<User_Gift_IntegralUserExchange>())
         {
            vh.User_Gift_IntegralUserExchange_IntegralShop_Page_Load<User_Gift_IntegralUserExchange>();
            if (vh.User_Gift_IntegralUserExchange_IntegralShop_Page_Load<User_Gift_IntegralUserExchange>())
            {
                this.divContent.Visible = true;
                this.divDemo.Visible = false;
            }
            else
            {
                this.divContent.Visible = false;
                this.divDemo.Visible = true;
            }
        }
         else
         {
             this.divContent.Visible = false;
             this.divDemo.Visible = true;
         }

        
       // Both bind methods divide by Pagesize, so it is read from the pager before any binding.
       Pagesize = MyPageControl1.PageSize;
       param.Email=du.getUserEmail();
        if (!IsPostBack)
            
        {
           
            param.State = int.Parse(giftstate.SelectedValue);
            DataListBd1(param);
            
        }

    }
    //数据绑定
    
    /// <summary>
    /// 数据绑定
    /// </summary>
    /// <param name="param"></param>
    private void DataListBd1(giftOrderInfoParam param)
    {
        IList<GiftOrderInfo> giftorders = new List<GiftOrderInfo>();
        // A null result leaves the list and the pager untouched.
        giftorders = Ai.GiftOrderInfoSelete(param);
        if (giftorders != null)
        {
            RecordNum = giftorders.Count;
            // Ceiling division: 23 records at 10 per page give 3 pages.
            if (RecordNum % Pagesize == 0)
            {
                Pagecount = RecordNum / Pagesize;
            }
            else
            {
                Pagecount = RecordNum / Pagesize + 1;
            }

            // The full list is bound first and then replaced below by the first-page slice.
            DataList1.DataSource = giftorders;
            DataList1.DataBind();
            MyPageControl1.TotalRecord = RecordNum;

            ViewState["Pagecount"] = Pagecount;
            ViewState["RecordNum"] = RecordNum;
            // The first page covers records 1 to min(RecordNum, Pagesize). With 0 records the loop
            // adds nothing.
            if (RecordNum <= Pagesize)
            {
                StartRecordIndex = 1;
                EndRecordIndex = RecordNum;
            }
            else
            {
                StartRecordIndex = 1;
                EndRecordIndex = Pagesize;
            }
            IList<GiftOrderInfo> giftorders1 = new List<GiftOrderInfo>();
            // The 1-based record positions are turned into 0-based list indexes.
            for (int i = StartRecordIndex - 1; i <= EndRecordIndex - 1; i++)
            {
                giftorders1.Add(giftorders[i]);
            }

            DataList1.DataSource = giftorders1;
            DataList1.DataBind();
        }
    }

    /// <summary>
    /// 数据绑定
    /// </summary>
    private void DataListBd2()
    {
        IList<GiftOrderInfo> giftorders = new List<GiftOrderInfo>();
        RestoreSearchParam();
        giftorders = Ai.GiftOrderInfoSelete(param);
        // A null result becomes an empty list, so paging works with zero records.
        if (giftorders == null)
            giftorders = new List<GiftOrderInfo>();
        RecordNum = giftorders.Count;
        Pagecount = RecordNum % Pagesize == 0 ? RecordNum / Pagesize : RecordNum / Pagesize + 1;
        ViewState["RecordNum"] = RecordNum;
        ViewState["Pagecount"] = Pagecount;
        MyPageControl1.TotalRecord = RecordNum;
        int CurPageIndex;
        // If reading the pager's index throws, page 1 is used.
        try
        {
            CurPageIndex = MyPageControl1.CurrentPageIndex;
        }
        catch
        {
            CurPageIndex = 1;
        }
        if (int.Parse(this.ViewState["RecordNum"].ToString()) <= Pagesize)
        {
            StartRecordIndex = 1;
            EndRecordIndex = int.Parse(this.ViewState["RecordNum"].ToString());
        }
        else
        {
            // The last page ends at RecordNum. With 23 records and size 10, page 3 covers 21–23
            // and page 2 covers 11–20.
            if (CurPageIndex == int.Parse(this.ViewState["Pagecount"].ToString()))
            {
                StartRecordIndex = (CurPageIndex - 1) * Pagesize + 1;
                EndRecordIndex = int.Parse(this.ViewState["RecordNum"].ToString());
            }
            else
            {
                StartRecordIndex = (CurPageIndex - 1) * Pagesize + 1;
                EndRecordIndex = CurPageIndex * Pagesize;
            }
        }
        IList<GiftOrderInfo> giftorders1 = new List<GiftOrderInfo>();
        for (int i = StartRecordIndex - 1; i <= EndRecordIndex - 1; i++)
        {
            giftorders1.Add(giftorders[i]);
        }

        DataList1.DataSource = giftorders1;
        DataList1.DataBind();
    }

    private void RestoreSearchParam()
    {
        // Only non-empty saved values overwrite param. Button1_Click saves SearchNum only after it
        // has parsed, so int.Parse sees a valid number here.
        string num = ViewState["SearchNum"] as string;
        if (!string.IsNullOrEmpty(num))
            param.ID = int.Parse(num);
        string phone = ViewState["SearchPhone"] as string;
        if (!string.IsNullOrEmpty(phone))
            param.Phone = phone;
        string name = ViewState["SearchName"] as string;
        if (!string.IsNullOrEmpty(name))
            param.TrueName = name;
    }

    protected void DDLt2_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataListBd2();
    }
    /// <summary>
    /// 作废，处理订单
    /// </summary>
    /// <ih="0">0添加－1作废 1处理 2完成</ih
    /// <UserID="">礼品兑换会员的ID</UserID
    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        // The order id comes from the row's data key. The member id and current state come from
        // the hidden labels ttcL and tcL.
        string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();
        int ih = 0;
        int UserID = 0;
        DataListItem dlitem = DataList1.Items[e.Item.ItemIndex];
        Label cL = ((Label)dlitem.FindControl("ttcL"));
        Label tcL = ((Label)dlitem.FindControl("tcL"));
        UserID = int.Parse(cL.Text);
        // Each command returns early if the order is already in its target state. The label may
        // hold the numeric code or the text that PreRender wrote.
        if (e.CommandName == "CN1")//ih=-1，为作废
        {
            if (tcL.Text == "已作废" || tcL.Text == "-1")
                return;
            else
            {
                ih = -1;
                sl.Content = "作废兑换礼品";
            }
        }
        if (e.CommandName == "CN2")//ih=1，处理
        {
            if (tcL.Text == "1" || tcL.Text == "准备中")
                return;
            else
            {
                ih = 1;
                sl.Content = "处理兑换礼品";
            }
        }
        if (e.CommandName == "CN3")//ih=2，完成
        {
            if (tcL.Text == "已完成" || tcL.Text == "2")
                return;
            else
            {
                ih = 2;
                sl.Content = "完成兑换礼品";
            }
        }
        GiftOrderInfo gorder = new GiftOrderInfo();
        gorder.ID = int.Parse(id);
        gorder.State = ih;
        gorder.UserID = UserID;
        sl.Userid = du.getUserID();
        gorder.Remark= hidRemark.Value;
        // On success, page 1 is rebound with the dropdown state. A false result shows a message
        // asking to check whether the member's points fell below 0.
        if (Ai.GiftOrderInfoUpdate(gorder, sl))
        {
            ShowMessage("操作成功");
            param.State = int.Parse(giftstate.SelectedValue);
            DataListBd1(param);
        }
        else
        {
            ShowMessage("操作失败，请核定该用户的积分是否小于0！");
        }
    }

    /// <summary>
    /// 在DataList1 每一项显示之前发生
    /// </summary>
    protected void DataList1_PreRender(object sender, EventArgs e)
    {
        // Every row first gets confirm prompts. Voided rows then lose all three buttons,
        // processing rows lose BTCN2 and done rows lose BTCN3. Each test accepts either the code
        // or the label already written.
        for (int i = 0; i < DataList1.Items.Count; i++)
        {

            DataListItem dr = DataList1.Items[i];
            LinkButton BTCN1 = (LinkButton)dr.FindControl("BTCN1");
            BTCN1.Attributes.Add("onclick", "javascript:return deleteInfo()");
            LinkButton BTCN2 = (LinkButton)dr.FindControl("BTCN2");
            BTCN2.Attributes.Add("onclick", "javascript:return confirm('确认处理这条兑换礼品的记录吗?')");
            LinkButton BTCN3 = (LinkButton)dr.FindControl("BTCN3");
            BTCN3.Attributes.Add("onclick", "javascript:return confirm('确认完成这条兑换礼品的记录吗?')");
            Label tcL = (Label)dr.FindControl("tcL");
            if (tcL.Text == "-1" || tcL.Text == "已作废")
            {
                tcL.Text = "已作废";
                BTCN1.Attributes.Remove("onclick");
                BTCN2.Attributes.Remove("onclick");
                BTCN3.Attributes.Remove("onclick");
                BTCN1.Enabled = false;
                BTCN2.Enabled = false;
                BTCN3.Enabled = false;
                BTCN1.CssClass = "Select";
                BTCN2.CssClass = "Select";
                BTCN3.CssClass = "Select";
            }
            if (tcL.Text == "0" || tcL.Text == "待处理")
            {
                tcL.Text = "待处理";
                BTCN1.Visible = true;
            }
            if (tcL.Text == "1" || tcL.Text == "准备中")
            {
                tcL.Text = "准备中";
                BTCN2.Attributes.Remove("onclick");
                BTCN2.Enabled = false;
                BTCN2.CssClass = "Select";
            }
            if (tcL.Text == "2" || tcL.Text == "已完成")
            {
                tcL.Text = "已完成";
                BTCN3.Attributes.Remove("onclick");
                BTCN3.Enabled = false;
                BTCN3.CssClass = "Select";
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search always starts again from page 1.
        MyPageControl1.CurrentPageIndex = 1;
        if (tbNum.Text != "" && tbNum.Text != "")
        {
            try
            {
                param.ID = int.Parse(tbNum.Text.Trim());
            }
            catch
            {
                Global.AlertMessage("兑换礼品编号无效！");
                return;
            }
        }
        
        if (tbEmail.Text.Trim() != "" && tbEmail.Text != null)
        {
            // The email filter is accepted only if it is well-formed and equals, ignoring case,
            // the current user's email. Anything else alerts and stops the search.
            if (Regex.IsMatch(tbEmail.Text, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*") && string.Equals(tbEmail.Text.Trim(), param.Email, StringComparison.OrdinalIgnoreCase))
            {
                param.Email = tbEmail.Text.Trim();
            }
            else
            {
                Global.AlertMessage("会员账号不存在！");
                return;
            }
        }
        if (tbPhone.Text.Trim() != "" && tbPhone.Text != "")
        {
            param.Phone = tbPhone.Text.Trim();
        }
        param.State = int.Parse(giftstate.SelectedValue);
        if (tbName.Text.Trim() != "" && tbName.Text != "")
        {
            param.TrueName = tbName.Text.Trim();
        }
        // Saved so DataListBd2 can reapply them when paging. Email is not saved because Page_Load
        // sets it again on each request.
        ViewState["SearchNum"] = tbNum.Text.Trim();
        ViewState["SearchPhone"] = tbPhone.Text.Trim();
        ViewState["SearchName"] = tbName.Text.Trim();
        DataListBd1(param);
       
    }

   
    //是否有新订单
    [Ajax.AjaxMethod()]
    public int GetNewOrderCount(int state)
    {
        
        // Counts from a fixed start date of 1990-1-1 up to now, for the given state and the
        // current user's email.
        return Ai.GetUntreatedrecordCount(state, DateTime.Parse("1990-1-1"), DateTime.Now, du.getUserEmail());
    }
    protected void MyPageControl1_OnChangePageClick(object sender, EventArgs e)
    {
        // The dropdown state is set here because DataListBd2 restores only the saved text filters.
        param.State = int.Parse(giftstate.SelectedValue);
        
        DataListBd2();
    }

    /// <summary>
    /// Maps a state code to a header CSS class: -1 and unknown codes give OrderInfo_Header, 0 and 1
    /// give Header1, and 2 gives Header2.
    /// </summary>
    public string getBackGroumd(string state)
    {
        if (state == "-1")
        {
           return "OrderInfo_Header";
        }
        else  if (state == "0")
        {
            return "OrderInfo_Header1";
        }
        else if (state == "1")
        {
            return "OrderInfo_Header1";
        }
        else if (state == "2")
        {
            return "OrderInfo_Header2";
        }
        return "OrderInfo_Header";
    }

    /// <summary>
    /// Same mapping as getBackGroumd for the content CSS classes: -1 and unknown codes give
    /// OrderInfo_Content, 0 and 1 give Content1, and 2 gives Content2.
    /// </summary>
    public string getBackGroumdContent(string state)
    {
        if (state == "-1")
        {
            return "OrderInfo_Content";
        }
        else if (state == "0")
        {
            return "OrderInfo_Content1";
        }
        else if (state == "1")
        {
            return "OrderInfo_Content1";
        }
        else if (state == "2")
        {
            return "OrderInfo_Content2";
        }
        return "OrderInfo_Content";
    }
}
