/*
 * Lists gift exchange orders from Ai.GiftOrderInfoSelete and moves single orders between states.
 * Page_Load checks login and du.CheckIshopManager, registers the page for Ajax, switches between
 * divContent and divDemo, and on first load binds the state given in the query string. DataListBd1
 * fetches the list, stores the record and page counts in ViewState and shows the first page;
 * DataListBd2, used for paging, fetches again and takes out the current page using those stored
 * counts. Row commands update one order with a log entry and then rebind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using sydania.Utility;
using sydania.Model;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.DataProviders;
using AdminUser = sydania.BLL.admin.AdminUser;

using GarnoLix;
public partial class Rest_Gift_IntegralUserExchange : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    AdminUser au = new AdminUser();
    sydaniaUser du = new sydaniaUser();
    /// <summary>
    /// Of these paging values, only Pagecount and RecordNum survive postbacks, through ViewState.
    /// </summary>
    private int Pagesize;
    private int Pagecount;
    private int RecordNum;
    private int StartRecordIndex;
    private int EndRecordIndex;
    SystemLog sl = new SystemLog();
    /// <summary>
    /// Each request gets a new page and therefore an empty filter object, which the handlers fill
    /// before they query.
    /// </summary>
    giftOrderInfoParam param = new giftOrderInfoParam();
    AdminIntegral Ai = new AdminIntegral();

    private void ShowMessage(string mess)
    {
        Page.ClientScript.RegisterStartupScript(
                                    typeof(System.Web.UI.Page),
                                     "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();       
        du.CheckIshopManager();
        Ajax.Utility.RegisterTypeForAjax(typeof(Rest_Gift_IntegralUserExchange));
       
        GarnoLix.ValidateHelper vHelper = new ValidateHelper();
        vHelper.Rest_Gift_IntegralUserExchange_Page_Load<Rest_Gift_IntegralUserExchange>();
        if (!vHelper.Rest_Gift_IntegralUserExchange_Page_Load<Rest_Gift_IntegralUserExchange>())
        {
            divContent.Visible = false;
            divDemo.Visible = true;
            
        }
        else
        {
            divContent.Visible = true;
            divDemo.Visible = false;
        }
        // Pagesize is read on every request because both binding methods divide and slice by it.
        Pagesize = this.MyPageControl1.PageSize;
        if (!IsPostBack)
        {
           // The query-string state, with 0 as the given default, presets the giftstate dropdown
           // and becomes the filter.
           int state= Global.RequestInt("state",0);
           this.giftstate.SelectedValue=state.ToString();
            param.State=state ;
           
            DataListBd1(param);

        }
    }
    private void DataListBd1(giftOrderInfoParam param)
    {
        IList<GiftOrderInfo> fList = new List<GiftOrderInfo>();
        fList = Ai.GiftOrderInfoSelete(param);
        if (fList != null)
        {

            RecordNum = fList.Count;

            // For 45 records and Pagesize 20, 45 % 20 is 5, so Pagecount is 45 / 20 + 1 = 3; for
            // 40 records it is exactly 2.
            if (RecordNum % Pagesize == 0)
            {

                Pagecount = RecordNum / Pagesize;

            }

            else {


                Pagecount = RecordNum / Pagesize + 1;
            }

            DataList1.DataSource = fList;
            DataList1.DataBind();
            MyPageControl1.TotalRecord = RecordNum;

            // DataListBd2 reads these ViewState values to compute page bounds, so it depends on
            // DataListBd1 having run on an earlier request of this page.
            this.ViewState["Pagecount"] = Pagecount;
            this.ViewState["RecordNum"] = RecordNum;
            // The first page is shown: records 1 to Pagesize when there is more than one page,
            // otherwise 1 to RecordNum.
            if (RecordNum > Pagesize)
            {
                StartRecordIndex = 1;
                EndRecordIndex = Pagesize;
                
               }
            else
            {
                StartRecordIndex = 1;
                EndRecordIndex = RecordNum;
            }
            IList<GiftOrderInfo> newfList = new List<GiftOrderInfo>();
            // The bounds are 1-based and inclusive, hence the -1 on both; with 0 records End is 0
            // and the loop does not run.
            for (int i = StartRecordIndex - 1; i <= EndRecordIndex - 1; i++)
            {

                newfList.Add(fList[i]);



            }


            // The list is bound again with only the page slice.
            DataList1.DataSource = newfList;
            DataList1.DataBind();

        }
    }

    private void DataListBd2()
    {
        IList<GiftOrderInfo> fList = new List<GiftOrderInfo>();
        int searchId;
        // Filters come from the search boxes: the id only if it parses, the email only if it
        // matches the pattern, and phone and name when they are not empty.
        if (int.TryParse(tbNum.Text.Trim(), out searchId))
            param.ID = searchId;
        if (tbEmail.Text.Trim() != "" && Regex.IsMatch(tbEmail.Text, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
            param.Email = tbEmail.Text.Trim();
        if (tbPhone.Text.Trim() != "")
            param.Phone = tbPhone.Text.Trim();
        if (tbName.Text.Trim() != "")
            param.TrueName = tbName.Text.Trim();
        fList = Ai.GiftOrderInfoSelete(param);
        int pageNo;
        try
        {
            // The page index is read inside a try, and any exception falls back to page 1.
            pageNo = MyPageControl1.CurrentPageIndex;
        }
        catch
        {

            pageNo = 1;

        }
        // With RecordNum 45, Pagesize 20 and page 3 (the last page), Start is 41 and End is 45; on
        // page 2, Start is 21 and End is 40.
        if (int.Parse(this.ViewState["RecordNum"].ToString()) > Pagesize)
        {

            if (pageNo == int.Parse(this.ViewState["Pagecount"].ToString()))
            {
                StartRecordIndex = (pageNo - 1) * Pagesize + 1;
                EndRecordIndex = int.Parse(this.ViewState["RecordNum"].ToString());
            }
            else
            {
                StartRecordIndex = (pageNo - 1) * Pagesize + 1;
                EndRecordIndex = pageNo * Pagesize;
            }

        }
        else
        {
            // When everything fits on one page, the whole stored count is shown.
            StartRecordIndex = 1;
            EndRecordIndex = int.Parse(this.ViewState["RecordNum"].ToString());
        }

        

        IList<GiftOrderInfo> newfList = new List<GiftOrderInfo>();
        // The inclusive range is copied into a new list; records 41 to 45 become indices 40 to 44.
        for (int i = StartRecordIndex - 1; i <= EndRecordIndex - 1; i++)
        {

            newfList.Add(fList[i]);

        }

        DataList1.DataSource = newfList;
        DataList1.DataBind();





    }

    protected void DDLt2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        DataListBd2();
    }

    protected void DataList1_ItemCommand(object source, DataListCommandEventArgs e)
    {
        // The clicked row's key gives the order id; the ttcL and tcL labels in the same row give
        // the user id and the displayed state.
        string id = DataList1.DataKeys[e.Item.ItemIndex].ToString();//兑换礼品编码
        int state = 0;//状态 1为已确定 2为已完成 
        int userid = 0;

        DataListItem dli = this.DataList1.Items[e.Item.ItemIndex];
        Label lblUser = (Label)dli.FindControl("ttcL");//会员编号
        Label lblState = (Label)dli.FindControl("tcL");//兑换状态
        userid = int.Parse(lblUser.Text);
        // CN1 sets state -1, CN2 sets 1 and CN3 sets 2; each returns early when the row label
        // already shows that state, in either numeric or text form.
        if (e.CommandName == "CN1")
        {

            if (lblState.Text == "已作废" || lblState.Text == "-1")
            {
                return;
            }
            state = -1;
            sl.Content = "作废兑换礼品";
        }
        if (e.CommandName == "CN2")
        {

            if (lblState.Text == "1" || lblState.Text == "准备中")
            {
                return;
            }
            state = 1;
            sl.Content = "处理兑换礼品";
        }

        if (e.CommandName == "CN3")
        {
            if (lblState.Text == "已完成" || lblState.Text == "2")
            {
                return;
            }
            state = 2;
            sl.Content = "完成兑换礼品";
        }

        // A command name other than the three above leaves state at 0.
        GiftOrderInfo gif = new GiftOrderInfo();
        gif.ID = int.Parse(id);
        gif.State = state;
        gif.UserID = userid;
        sl.Userid = du.getUserID();
        // The remark comes from the hidRemark hidden field posted with the form.
        gif.Remark = hidRemark.Value;

        // On success the list is rebound from the first page for the dropdown's state; the failure
        // message asks the user to check whether that user's points are below 0.
        if (Ai.GiftOrderInfoUpdate(gif, sl))
        {

            ShowMessage("操作成功");
            param.State = int.Parse(giftstate.SelectedValue);

            DataListBd1(param);
        }
        else {

            ShowMessage("操作失败，请核定该用户的积分是否小于0！");
        }


    }

    /// <summary>
    /// PreRender runs after the postback event handlers, so labels and buttons reflect any
    /// rebinding done there.
    /// </summary>
    protected void DataList1_PreRender(object sender, EventArgs e)
    {
        for (int i = 0; i < DataList1.Items.Count; i++)
        {
            DataListItem DLi = DataList1.Items[i];


            LinkButton Btn0 = (LinkButton)DLi.FindControl("BTCN1");
            // deleteInfo is a client-side function, and its return value decides whether the
            // postback goes ahead.
            Btn0.Attributes.Add("onclick", "javascript:return deleteInfo()");

            LinkButton Btn1 = (LinkButton)DLi.FindControl("BTCN2");
            Btn1.Attributes.Add("onclick", "javascript:return confirm('确认处理这条兑换礼品的记录吗?')");

            LinkButton Btn2 = (LinkButton)DLi.FindControl("BTCN3");
            Btn2.Attributes.Add("onclick", "javascript:return confirm('确认完成这条兑换礼品的记录吗?')");


            // Labels restored from view state after a postback may already hold the text form, so
            // each check accepts both the number and the text.
            Label l1 = (Label)DLi.FindControl("tcL");

            // A voided order has all three buttons disabled and their confirm scripts removed.
            if (l1.Text == "-1" || l1.Text == "已作废")
            {
                l1.Text = "已作废";
                Btn0.Attributes.Remove("onclick");
                Btn1.Attributes.Remove("onclick");
                Btn2.Attributes.Remove("onclick");
                Btn0.Enabled = false;
                Btn1.Enabled = false;
                Btn2.Enabled = false;
                Btn0.CssClass = "Select";
                Btn1.CssClass = "Select";
                Btn2.CssClass = "Select";
            }
            if (l1.Text == "0" || l1.Text == "待处理")
            {
                l1.Text = "待处理";

            }
            // State 1 disables only the CN2 button and state 2 disables only CN3; state 0 leaves
            // all three buttons enabled.
            if (l1.Text == "1" || l1.Text == "准备中")
            {
                l1.Text = "准备中";
                Btn1.Attributes.Remove("onclick");
                Btn1.Enabled = false;
                Btn1.CssClass = "Select";
            }
            if (l1.Text == "2" || l1.Text == "已完成")
            {
                l1.Text = "已完成";
                Btn2.Attributes.Remove("onclick");
                Btn2.Enabled = false;
                Btn2.CssClass = "Select";
            }


        }
    }

 
    /// <summary>
    /// Resets to page 1 and rebuilds the filter; unlike DataListBd2, an unparsable id or an email
    /// that fails the pattern stops the search with an alert instead of being skipped.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        this.MyPageControl1.CurrentPageIndex = 1;
        if (tbNum.Text != "" && tbNum.Text != "")
        {
            try
            {
                param.ID = int.Parse(this.tbNum.Text.Trim());
            }
            catch
            {
                Global.AlertMessage("兑换礼品编号无效！");
                return;
            }
        }

        if (tbEmail.Text.Trim() != "" && tbEmail.Text != null)
        {

           
            if (System.Text.RegularExpressions.Regex.IsMatch(tbEmail.Text, @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*"))
                param.Email = tbEmail.Text.Trim();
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





        // The state always comes from the dropdown on a search.
        param.State = int.Parse(giftstate.SelectedValue);

        if (tbName.Text.Trim() != "" && tbName.Text != "")
        {
            param.TrueName = tbName.Text.Trim();
        }

        DataListBd1(param);



    }
    

    /// <summary>
    /// Client script can call this through the Ajax registration in Page_Load; it counts records
    /// for the given state from a fixed early start date until now, with an empty last argument.
    /// </summary>
    [Ajax.AjaxMethod]
    public int GetNewOrderCount(int state)
    {
        return Ai.GetUntreatedrecordCount(state, DateTime.Parse("1990-1-1"), DateTime.Now, "");
    }

    /// <summary>
    /// Takes the state from the dropdown and then shows the requested page through DataListBd2.
    /// </summary>
    protected void MyPageControl1_OnChangePageClick(object sender, EventArgs e)
    {
        param.State = int.Parse(giftstate.SelectedValue);
        DataListBd2();

    }

    /// <summary>
    /// Maps a state string to a header CSS class: -1 and unknown values share one class, 0 and 1
    /// share another, and 2 has its own; getBackGroumdContent follows the same mapping for content
    /// classes.
    /// </summary>
    public string getBackGroumd(string state)
    {

        if (state == "-1")
        {
            return "OrderInfo_Header";
        }
        else if (state == "0")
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
        else
            return "OrderInfo_Header";

    }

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
        else
            return "OrderInfo_Content";
    }

}
