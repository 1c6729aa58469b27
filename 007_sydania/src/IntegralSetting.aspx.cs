/*
 * Code-behind for an admin page that shows and edits three default point settings (registration
 * reward, false-order deduction and order reward rate), and lists activity point rules with
 * paging. Every request checks login. The first load calls LoadData, which fills a label and text
 * box for each setting from one rate record and binds the activity list and pager. Each setting
 * has an edit link that swaps its label for a text box with save and cancel buttons. A save parses
 * the box, sends a record whose other two fields are -1 along with a system-log entry, and on
 * success reloads and returns to view mode. Activity rules are deleted through the AjaxPro method
 * delete1, and the pager handler stores its page number in PageNo before reloading.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using System.Collections.Generic;
using sydania.Utility;
using AjaxPro;
using System.Data.SqlClient;


public partial class Rest_Manage_RestManage_IntegralSetting : System.Web.UI.Page
{
    /// <summary>
    /// Business object that reads and updates the three default settings; one instance serves every
    /// handler in the request.
    /// </summary>
    private sydania.BLL.admin.AdminIntegral Ai = new sydania.BLL.admin.AdminIntegral();
    /// <summary>
    /// Source of the current admin user's id, used for the restaurant query and for log entries.
    /// </summary>
    private sydania.BLL.admin.AdminUser du = new sydania.BLL.admin.AdminUser();
    private sydania.BLL.Spread spread = new sydania.BLL.Spread();
    /// <summary>
    /// Log entry used only by delete1, which fills in its user id and text before each delete.
    /// </summary>
    private sydania.Model.SystemLog sl = new sydania.Model.SystemLog();
    /// <summary>
    /// Page shown in the activity list; it starts at 1 on every request and is changed only by
    /// PageControl_Click before it reloads.
    /// </summary>
    public int PageNo = 1;

    protected void Page_Load(object sender, EventArgs e)
    {
        sydania.BLL.sydaniaUser d = new sydania.BLL.sydaniaUser();
        // The login check comes first on every request, postbacks included.
        d.checkLogin();
        // Registers this class with AjaxPro so client script can call the AjaxMethod delete1.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Manage_RestManage_IntegralSetting));
        // Loading only on the first request matters: Page_Load runs before click handlers, so
        // reloading on a postback would overwrite the typed value with the stored one before a
        // save handler reads it.
        if (!IsPostBack)
        {
            LoadData();
        }
    }


    private void LoadData()
    {
        // Any failure reading the rates, including a null result, leaves all six controls showing
        // 0 instead of stopping the page.
        try
        {
            
            IntegralRateInfo info = new IntegralRateInfo();
            info = Ai.RegUserIntegralRateSelect();
            txtLoginIntegral.Text = info.RegIntegral.ToString();
            lblLoginIntegral.Text = info.RegIntegral.ToString();
            lblOrderFalse.Text = info.FalseOrderIntegral.ToString();
            txtOrderFalse.Text = info.FalseOrderIntegral.ToString();
            txtSuitIntegral.Text = info.OrderRate.ToString();
            lblSuitIntegral.Text = info.OrderRate.ToString();
        }
        catch (Exception)
        {
            txtLoginIntegral.Text = "0";
            lblLoginIntegral.Text = "0";
            lblOrderFalse.Text = "0";
            txtOrderFalse.Text = "0";
            txtSuitIntegral.Text = "0";
            lblSuitIntegral.Text = "0";
        }

        //餐厅列表
        sydania.BLL.Rest restBll = new sydania.BLL.Rest();
        sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
        // The restaurant query passes 3 as the second argument of RequestInt; below, its result is
        // used only for its row count, which can hide the pager.
        restInfo.RestId = Global.RequestInt("RestId", 3);
        restInfo.UserId = du.getUserID();
        sydania.Model.DataTableData restTable = restBll.GetDataTableData(restInfo, 1, 1);
        
        IList<sydania.Model.ActivityIntegralRate> ActivityList = new List<sydania.Model.ActivityIntegralRate>();
        // Fetches one page of activity rules, sized by the pager's PageSize.
        sydania.Model.DataTableData nTable = spread.ActivityIntegralRateInfoSelect(MyPageControl1.PageSize, PageNo);
        if (nTable != null)
        {
            Repeater1.DataSource = nTable.Data;
            Repeater1.DataBind();
            
            // Pager visibility here depends on the restaurant query's row count, not on the
            // activity rows just bound.
            if(restTable.Data.Rows.Count == 0)
            {
                this.MyPageControl1.Visible = false;
                
            }
        }
        else
        {
            this.MyPageControl1.Visible = false;
        }
        // TotalRecord is set only when a page came back, but CurrentPageIndex is always reset to
        // PageNo.
        if (nTable != null)
            this.MyPageControl1.TotalRecord =nTable.RecordCount;
        this.MyPageControl1.CurrentPageIndex = PageNo;
    }


    /// <summary>
    /// Edit link for the registration setting: it hides the label and shows the text box with its
    /// save and cancel buttons, and the cancel handler below reverses exactly these four flags.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        lblLoginIntegral.Visible = false;
        txtLoginIntegral.Visible = true;
        btnLoginIntegralCancle.Visible = true;
        btnLoginIntegralSave.Visible = true;
    }
    protected void btnLoginIntegralCancle_Click(object sender, EventArgs e)
    {
        lblLoginIntegral.Visible = true;
        txtLoginIntegral.Visible = false;
        btnLoginIntegralCancle.Visible = false;
        btnLoginIntegralSave.Visible = false;
    }
    protected void btnSuitIntegralCancle_Click(object sender, EventArgs e)
    {
        lblSuitIntegral.Visible = true;
        txtSuitIntegral.Visible = false;
        btnSuitIntegralCancle.Visible = false;
        btnSuitIntegralSave.Visible = false;
    }
    protected void btnOrderFalseCancle_Click(object sender, EventArgs e)
    {
        lblOrderFalse.Visible = true;
        txtOrderFalse.Visible = false;
        btnOrderFalseCancle.Visible = false;
        btnOrderFalseSave.Visible = false;
    }
    /// <summary>
    /// Edit link for the order reward setting, paired with btnSuitIntegralCancle_Click.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        lblSuitIntegral.Visible = false;
        txtSuitIntegral.Visible = true;
        btnSuitIntegralCancle.Visible = true;
        btnSuitIntegralSave.Visible = true;
    }
    /// <summary>
    /// Edit link for the false-order setting, paired with btnOrderFalseCancle_Click.
    /// </summary>
    protected void LinkButton3_Click(object sender, EventArgs e)
    {
        lblOrderFalse.Visible = false;
        txtOrderFalse.Visible = true;
        btnOrderFalseCancle.Visible = true;
        btnOrderFalseSave.Visible = true;
    }


    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Empty input shows a prompt and saves nothing.
        if (Global.IsNullorEmpty(txtLoginIntegral.Text))
        {
            ShowMessage("请填写默认用户注册奖励积分!");
        }
        else
        {
            try
            {
                IntegralRateInfo infoM = new IntegralRateInfo();
                // float.Parse throws FormatException on text such as "abc", which lands in the
                // format-message catch below.
                infoM.RegIntegral = float.Parse(txtLoginIntegral.Text);
                // Fields this button does not edit are set to -1, the same marker each of the
                // three save handlers uses for the other two values.
                infoM.FalseOrderIntegral = -1;                           //虚假订单用不上
                infoM.OrderRate = -1; //订座用不上

                SystemLog sysLogM = new SystemLog();
                int uid = du.getUserID();
                sysLogM.Userid = uid;
                sysLogM.Content = "修改用户注册积分规则";

                // The update takes the rate record and the log entry together; only a true result
                // reloads the data and switches back to view mode.
                if (Ai.RegUserIntegralRateUpdate(infoM, sysLogM))
                {
                    ShowMessage("默认用户注册奖励积分修改成功!");
                    // LoadData rewrites both the label and the text box, so the label then shows
                    // the saved value.
                    LoadData();
                    lblLoginIntegral.Visible = true;
                    txtLoginIntegral.Visible = false;
                    btnLoginIntegralCancle.Visible = false;
                    btnLoginIntegralSave.Visible = false;
                }
                else
                {
                    ShowMessage("默认用户注册奖励积分修改失败!");
                }
            }
            catch (FormatException)
            {
                ShowMessage("请输入正确的数据格式!");
            }
            catch (Exception)
            {
                ShowMessage("默认用户注册奖励积分修改失败!");
            }
        }
    }

    protected void btnOrderFalseSave_Click(object sender, EventArgs e)
    {
        if (Global.IsNullorEmpty(txtOrderFalse.Text))
        {
            ShowMessage("请填写默认用户虚假订单扣除积分!");
        }
        else
        {
            try
            {
                sydania.BLL.admin.AdminUser adu = new sydania.BLL.admin.AdminUser();
                IntegralRateInfo infoM = new IntegralRateInfo();
                // Same parse-and-mark pattern as btnUpdate_Click, with FalseOrderIntegral as the
                // only real value.
                infoM.FalseOrderIntegral = float.Parse(txtOrderFalse.Text);
                infoM.RegIntegral = -1;
                infoM.OrderRate = -1; //订座用不上

                SystemLog sysLogM = new SystemLog();
                int uid = adu.getUserID();
                sysLogM.Userid = uid;
                sysLogM.Content = "修改用户虚假订单扣除积分";

                if (Ai.RegUserIntegralRateUpdate(infoM, sysLogM))
                {
                    ShowMessage("默认用户虚假订单扣除积分修改成功!");
                    LoadData();
                    lblOrderFalse.Visible = true;
                    txtOrderFalse.Visible = false;
                    btnOrderFalseCancle.Visible = false;
                    btnOrderFalseSave.Visible = false;
                }
                else
                {
                    ShowMessage("默认用户虚假订单扣除积分修改失败!");
                }
            }
            catch (FormatException)
            {
                ShowMessage("请输入正确的数据格式!");
            }
            catch (Exception)
            {
                ShowMessage("默认用户虚假订单扣除积分修改失败!");
            }
        }
	
    }

    protected void btnSuitIntegralSave_Click(object sender, EventArgs e)
    {
        if (Global.IsNullorEmpty(txtSuitIntegral.Text))
        {
            ShowMessage("请填写默认用户订餐奖励积分!");
            return;
        }
        try
        {
        sydania.BLL.admin.AdminUser adu = new sydania.BLL.admin.AdminUser();
        IntegralRateInfo infoM = new IntegralRateInfo();
        // The input is parsed twice, as float here and as long for RestIntegralScale below; for
        // "1.5", float.Parse succeeds but long.Parse throws FormatException, so the format message
        // appears and nothing is saved.
        infoM.OrderRate = float.Parse(txtSuitIntegral.Text);
        infoM.RegIntegral = -1;
        infoM.FalseOrderIntegral = -1;                            //虚假订单用不上

        SystemLog sysLogM = new SystemLog();
        int uid = adu.getUserID();
        sysLogM.Userid = uid;
        sysLogM.Content = "修改用户订餐奖励积分";

        sydania.BLL.Integral b = new sydania.BLL.Integral();
        string restId = Global.Request("restID", "3");//餐厅ID
        // RestIntegralScale runs first, and the rate record is updated only if it returns true; if
        // it succeeds but the update then fails, the failure message is shown after the first call
        // has already run.
        if (b.RestIntegralScale(restId, long.Parse(txtSuitIntegral.Text)))
        {
                if (Ai.RegUserIntegralRateUpdate(infoM, sysLogM))
                {
                    ShowMessage("默认用户订餐奖励积分修改成功!");
                    LoadData();
                    lblSuitIntegral.Visible = true;
                    txtSuitIntegral.Visible = false;
                    btnSuitIntegralCancle.Visible = false;
                    btnSuitIntegralSave.Visible = false;
                }
                else
                {
                    ShowMessage("默认用户订餐奖励积分修改失败!");
                }
        }
        else
        {
            ShowMessage("默认用户订餐奖励积分修改失败!");
        }
        }
        catch (FormatException)
        {
            ShowMessage("请输入正确的数据格式!");
        }
        catch (Exception)
        {
            ShowMessage("默认用户订餐奖励积分修改失败!");
        }

    }

    private void ShowMessage(string mess)
    {
        // Queues an alert that runs when the page renders, with a full-width exclamation mark
        // appended to the message; every call uses the same type and key "Startup", so only the
        // first message registered in a request is emitted.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }


    /// <summary>
    /// AjaxPro entry point: it checks login, deletes the activity rule with this id, and logs the
    /// delete through the shared sl entry, returning "1" on success and "0" on a false result or
    /// any exception.
    /// </summary>
    [AjaxPro.AjaxMethod]
    public string delete1(int id)
    {
        new sydania.BLL.sydaniaUser().checkLogin();
        try
        {
            ActivityIntegralRate info = new ActivityIntegralRate();
            info.ID = id;
            sl.Userid = du.getUserID();
            sl.Content = "删除活动积分规则";

            if (spread.ActivityIntegralRateInfoDelete(info, sl))
                return "1";
            else
                return "0";
        }
        catch
        {
            return "0";
        }
    }


    /// <summary>
    /// Formats a rule's reward: only a rate of exactly "0" gives fixed points, for example
    /// ("0","10") gives "10分"; any other rate is shown as a percentage, so ("0.5","10") gives "50%"
    /// and "0.0" gives "0%". A non-numeric rate other than "0" throws FormatException, which is not
    /// caught here.
    /// </summary>
    public string getIntegral(string rate, string integral)
    {
        if (rate == "0")
            return integral + "分";
        else
            return (float.Parse(rate) * 100) + "%";
    }

    // 分页
    public void PageControl_Click(object sender, EventArgs e)
    {
        // Takes the page index the pager now holds and reloads; this is the only place PageNo
        // changes from 1.
        PageNo = MyPageControl1.CurrentPageIndex;
        LoadData();
    }

    /// <summary>
    /// Each setting uses a label showing the stored value, a text box with save and cancel buttons
    /// for editing, and a link button that switches into edit mode.
    /// </summary>
    protected Label lblLoginIntegral;
    protected TextBox txtLoginIntegral;
    protected Button btnLoginIntegralSave;
    protected Button btnLoginIntegralCancle;
    protected LinkButton LinkButton1;
    protected Label lblSuitIntegral;
    protected TextBox txtSuitIntegral;
    protected Button btnSuitIntegralSave;
    protected Button btnSuitIntegralCancle;
    protected LinkButton LinkButton2;

    protected Label lblOrderFalse;
    protected TextBox txtOrderFalse;
    protected Button btnOrderFalseSave;
    protected Button btnOrderFalseCancle;
    protected LinkButton LinkButton3;
    protected Repeater Repeater1;
    protected PageInfoControl.myPageControl MyPageControl1;
    protected Label lblID;


}
