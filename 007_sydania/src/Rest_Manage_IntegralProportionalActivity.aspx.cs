/*
 * Back-office page that creates or edits one time-bounded points rule for an activity. A rule
 * gives members either a percentage rate or a fixed amount of points, never both. On the first
 * request with a positive ID, LoadData fills the form from the stored record. The button handler
 * validates the fields, builds an ActivityIntegralRate and calls the update method when ID is
 * positive, otherwise the add method. Both calls also receive a SystemLog entry. Their result code
 * 1 means success, 2 means the dates clash with another activity, and anything else means failure.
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
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;

public partial class Rest_Manage_IntegralProportionalActivity : System.Web.UI.Page
{
    Spread spread = new Spread();
    AdminUser au = new AdminUser();
    SystemLog sl = new SystemLog();
    /// <summary>
    /// Read from the "ID" query value on every request; 0 makes the button add a new rule, a
    /// positive value edits that rule.
    /// </summary>
    public int ID = 0;

    /// <summary>
    /// 弹出提示信息
    /// </summary>
    /// <param name="mess"></param>
    private void ShowMessage(string mess)
    {
        // Both helpers register under the same type and key "Startup", and ASP.NET keeps only the
        // first script registered with a given type and key, so only the first message in a
        // request reaches the browser.
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", @"<script language='javascript'>alert('" + mess + @"！');</script>");
    }

    private void ShowMessage1(string mess)
    {
        // After the alert this also calls the parent window's tb_remove and reloads the parent
        // page, so it is used only after a successful save.
        Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", @"<script language='javascript'>alert('" + mess + @"！');parent.tb_remove();parent.location.reload();</script>");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        ID = Global.RequestInt("ID", 0);
        // Filling the form only on the first request keeps a postback from overwriting what the
        // user typed before the button handler reads it.
        if (!IsPostBack)
        {
            if (ID > 0)
                LoadData();
        }
    }

    private void LoadData()
    {
        IList<ActivityIntegralRate> list = new List<ActivityIntegralRate>();
        IList<ActivityIntegralRate> list1 = new List<ActivityIntegralRate>();
        list = spread.ActivityIntegralRateInfoSelect(ID);
        foreach (ActivityIntegralRate info in list)
        {
            info.Name = Global.HtmlEncode(info.Name);
            list1.Add(info);
        }
        txtAcName.Text = list1[0].Name;
        txtActivityIntegral.Text = list1[0].Integral.ToString();
        // Rate is stored as a fraction and shown as a percent, e.g. a stored 0.05 appears as 5.
        txtActivityRate.Text = (list1[0].Rate * 100).ToString();
        txtEndTime.Text = list1[0].EndTime;
        txtStartTime.Text = list1[0].StartTime;
        btnActivityAdd.Text = "修改";
    }

    protected void btnActivityAdd_Click(object sender, EventArgs e)
    {
        float rate = 0.0f;
        string start = DateTime.Now.ToShortDateString();
        string end = DateTime.Now.ToShortDateString();
        string acName = "";
        float integral = 0.0f;
        // Both dates are required, plus at least one of rate or points.
        if (Global.IsNullorEmpty(txtStartTime.Text) || Global.IsNullorEmpty(txtEndTime.Text) || (Global.IsNullorEmpty(txtActivityRate.Text) && Global.IsNullorEmpty(txtActivityIntegral.Text)))
        {
            ShowMessage("请输入完整的数据！");
        }
        else
        {
            try
            {
                start = txtStartTime.Text.Trim();
                end = txtEndTime.Text.Trim();
                // A blank field keeps its 0 default, so the other field decides how points are
                // given.
                if (!Global.IsNullorEmpty(txtActivityRate.Text))
                    rate = float.Parse(txtActivityRate.Text.Trim());
                if (!Global.IsNullorEmpty(txtActivityIntegral.Text))
                    integral = float.Parse(txtActivityIntegral.Text);
                acName = txtAcName.Text;
                if (rate<0||integral<0)
                {
                    ShowMessage("数据不能为负值！");
                    return;
                }
                // At most one of the two may be non-zero: rate 5 with points 10 is rejected, while
                // rate 5 with points 0 passes.
                if (rate>0&&integral>0)
                {
                    ShowMessage("赠送积分方式两者只能选一！");
                    return;
                }
            }
            catch
            {
                ShowMessage("填写的数据无效");
                return;
            }
            ActivityIntegralRate spreadInfo = new ActivityIntegralRate();
            spreadInfo.ID = ID;
            spreadInfo.Name = acName;
            spreadInfo.StartTime = start;
            spreadInfo.EndTime = end;
            // Turns the entered percent back into a fraction, e.g. 5 becomes 0.05, matching the
            // ×100 in LoadData.
            spreadInfo.Rate = rate / 100;
            spreadInfo.Integral = integral;
            if (ID > 0)
            {
                if (Convert.ToDateTime(end) < Convert.ToDateTime(start))
                {
                    ShowMessage("活动更新失败！");
                }
                else
                {
                    // The log user and text are set before the call because the update receives
                    // the log entry together with the record.
                    sl.Userid = au.getUserID();
                    sl.Content = "修改活动积分规则";
                    int updateResult = spread.ActivityIntegralRateInfoUpdate1(spreadInfo, sl);
                    if (updateResult == 1)
                    {
                        ShowMessage1("活动更新成功");
                    }
                    else if (updateResult == 2)
                    {
                        try
                        {
                            // On code 2 the clashing activity is looked up by the same start and
                            // end, and its "name" column goes into the message; any exception here
                            // shows its own message instead.
                            DataRow dr = spread.ActivityIntegralRateInfoSameGet(start, end);
                            ShowMessage("您设置的活动时间与" + dr["name"].ToString() + "活动有冲突，请重新设置时间，或先去修改" + dr["name"].ToString() + "活动的时间在进行设置");
                        }
                        catch (Exception er)
                        {
                            ShowMessage(er.Message);
                        }
                    }
                    else
                    {
                        ShowMessage("活动更新失败");
                    }
                }

            }
            else
            {
                try
                {
                    // On the add path an unparsable date is reported as a date format error
                    // instead of reaching the add call.
                    if (Convert.ToDateTime(end) < Convert.ToDateTime(start))
                    {
                        ShowMessage("活动添加失败");
                        return;
                    }
                }
                catch (Exception)
                {
                    ShowMessage("日期格式不正确！");
                    return;
                }
                sl.Userid = au.getUserID();
                sl.Content = "添加活动积分规则";
                int addResult = spread.ActivityIntegralRateInfoAdd1(spreadInfo, sl);
                if (addResult == 1)
                {
                    ShowMessage1("活动添加成功");
                }
                else if (addResult == 2)
                {
                    try
                    {
                        DataRow dr = spread.ActivityIntegralRateInfoSameGet(start, end);
                        ShowMessage("您设置的活动时间与" + dr["name"].ToString() + "活动有冲突，请重新设置时间，或先去修改" + dr["name"].ToString() + "活动的时间在进行设置");
                    }
                    catch (Exception er)
                    {
                        ShowMessage(er.Message);
                    }
                }
                else
                {
                    ShowMessage("添加失败");
                }
            }

        }

    }
}
