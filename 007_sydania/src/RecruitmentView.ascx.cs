/*
 * Shows one recruitment bulletin for a restaurant and, below it, a list of that restaurant's other
 * recruitment postings, on the first (non-postback) load only. Page_Load first looks up the markup
 * controls by ID. It then copies the restID and bulletinID query values into RestID and the hidden
 * fields, calls loadData to fill the detail labels, and calls ulRestBulletinBind to build the
 * list. The two loaders share data only through those hidden fields and RestID, so the query
 * values must be stored before either one runs. The page title is built last, from the title label
 * that loadData fills.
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
using sydania.Model;
using sydania.Utility;


public class Template_Default_Controls_ShopManage_RecruitmentView : System.Web.UI.UserControl
{
    #region 页面传递参数
    /// <summary>
    /// Restaurant ID parsed from the restID query value, 0 when absent; ulRestBulletinBind filters
    /// the other-postings list by it.
    /// </summary>
    public int RestID = 0;
    #endregion
    #region 控件定义
    protected System.Web.UI.WebControls.Literal classimg;
    protected System.Web.UI.WebControls.Label lblTitle;
    protected System.Web.UI.WebControls.Label lblPostTime;
    protected Label lblUserName;
    protected Label lblStartTime;
    protected Label lblEndTime;
    protected Label lblSign;
    protected Label lblContent;
    protected HiddenField hidRestID;
    protected HiddenField hidBulletinID;
    protected HiddenField hidTitleLimit;
    protected HiddenField hidNewDays;
    protected HtmlGenericControl ulRestBulletin;
    #endregion

    #region 业务类
    private SydaniaClass dc = new SydaniaClass();
    private RestBulletin restBulletin = new RestBulletin();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 获取控件
        // Each control is looked up by its ID in the markup; a control of a different type makes
        // the cast throw.
        classimg = (Literal)this.FindControl("classimg");
        lblTitle = (Label)this.FindControl("lblTitle");
        lblPostTime = (Label)this.FindControl("lblPostTime");
        lblUserName = (Label)this.FindControl("lblUserName");
        lblStartTime = (Label)this.FindControl("lblStartTime");
        lblEndTime = (Label)this.FindControl("lblEndTime");
        lblSign = (Label)this.FindControl("lblSign");
        lblContent = (Label)this.FindControl("lblContent");
        hidRestID = (HiddenField)this.FindControl("hidRestID");
        hidBulletinID = (HiddenField)this.FindControl("hidBulletinID");
        hidTitleLimit = (HiddenField)this.FindControl("hidTitleLimit");
        hidNewDays = (HiddenField)this.FindControl("hidNewDays");
        ulRestBulletin = (HtmlGenericControl)this.FindControl("ulRestBulletin");
        #endregion
        //判断页面是否已经被展示
        if (this.Page.IsPostBack == false)
        {
            // RestID holds the parsed number while hidRestID keeps the raw query text;
            // hidBulletinID has to be set here because loadData and ulRestBulletinBind both read
            // it.
            RestID = Global.RequestInt("restID", 0);
            hidRestID.Value = Global.Request("restID");
            hidBulletinID.Value = Global.Request("bulletinID");
            loadData();
            ulRestBulletinBind();
            //SEO优化给title赋值
            sydania.BLL.Rest restbll = new sydania.BLL.Rest();
            RestInfo restInfo = restbll.GetInfo(RestID);
            // Must run after loadData, since the title starts with the encoded bulletin title that
            // loadData puts into lblTitle.
            this.Page.Title = lblTitle.Text + " - " + restInfo.Name + new SydaniaClass().getTitle();
        }
    }
    private void loadData()
    {
        // int.Parse throws if bulletinID is not a whole number; a value of 0 or less leaves every
        // label as it is.
        if (int.Parse(hidBulletinID.Value) > 0)
        {
            RestBulletin resBul = new RestBulletin();
            RestBulletinInfo resBulModel = new RestBulletinInfo();
            resBulModel = resBul.GetInfo(int.Parse(hidBulletinID.Value));
            // A bulletin whose State is not 1 is shown only to a manager of its restaurant; anyone
            // else is redirected to the site root before any label is filled.
            if (resBulModel.State != 1)
            {
                Rest resCla = new Rest();
                if (!resCla.IsManager(resBulModel.RestId))
                {
                    Response.Redirect("/");
                }
            }
            #region lblTitle 标题
            // replaceBadStr runs on the raw text before HtmlEncode, and the encoded result is what
            // both the label and the page title show.
            lblTitle.Text = Server.HtmlEncode(dc.replaceBadStr(resBulModel.Title));
            string tempLblTitle = lblTitle.Text;
            int intTitle = int.Parse(hidTitleLimit.Value);
            // Example: with a limit of 10 and a 15-character title, Substring keeps 9 characters
            // and appends "...", giving 12 in all; a limit of 0 or less turns truncation off.
            if (intTitle > 0 && tempLblTitle.Length > intTitle)
            {
                tempLblTitle = tempLblTitle.Substring(0, intTitle - 1) + "...";
            }
            #endregion

            #region lblPostTime 
            // Year, month and day are joined without zero padding, so single-digit months and days
            // stay one digit, unlike the yyyy-MM-dd format used for the start and end times.
            lblPostTime.Text = DateTime.Parse(resBulModel.PostTime).Year.ToString()
                + "-" + DateTime.Parse(resBulModel.PostTime).Month.ToString()
                + "-" + DateTime.Parse(resBulModel.PostTime).Day.ToString();
            #endregion

            #region  实例化详细内容
            lblContent.Text = resBulModel.Content;
            #endregion
            #region 招聘开始时间
            lblStartTime.Text = DateTime.Parse(resBulModel.StartTime).ToString("yyyy-MM-dd");
            #endregion
            #region 招聘结束时间
            lblEndTime.Text = DateTime.Parse(resBulModel.EndTime).ToString("yyyy-MM-dd");
            #endregion
            #region 发布者
            lblUserName.Text = Server.HtmlEncode(resBulModel.UserName);
            #endregion
        }
    }
    /// <summary>
    /// 绑定该商家其他招聘信息列表
    /// </summary>    
    private void ulRestBulletinBind()
    {
        #region bindData
        // List filter: same restaurant, State 1, RestState 1, IsDelete "0", class IDs "5";
        // IsOverdue -1 and UserId 0 are passed to restBulletin.Get as they stand.
        RestBulletinInfo model = new RestBulletinInfo();
        model.RestId = RestID;
        model.State = 1;
        model.IsOverdue = -1;
        model.UserId = 0;
        model.RestState = 1;
        model.IsDelete = "0";
        model.ClassIDsIn = "5";
        DataTableData dataTableData = restBulletin.Get(model, 6, 1, "", "");
        if (dataTableData.Data != null)
        {
            for (int i = 0; i < dataTableData.Data.Rows.Count; i++)
            {
                DataRow dr = dataTableData.Data.Rows[i];
                string classify = "";
                string viewClass = "";
                int isNew = 0;
                int isDelete = Convert.ToInt32(dr["isDelete"]);
                int isOverdue = Convert.ToInt32(dr["isOverdue"]);
                // IDs are compared as strings to drop the bulletin already shown above; for
                // example, hidden value "12" and row ID 12 match, so the row is skipped.
                if (hidBulletinID.Value != dr["ID"].ToString())
                {
                    #region ulRestBulletintitle 标题名称
                    string pStrTitle = dr["title"].ToString();
                    int indTitle = int.Parse(hidTitleLimit.Value);
                    // Same rule as the detail title: a limit of 10 leaves 9 characters plus "...".
                    if (indTitle > 0 && pStrTitle.Length > indTitle)
                    {
                        pStrTitle = pStrTitle.Substring(0, indTitle - 1) + "...";
                    }
                    #endregion

                    #region ulRestBulletinclassImg 新文章标记
                    string classimg = "";
                    if (isNew == 1)
                    {
                        classimg = "&nbsp;&nbsp;<img src=\"/images/kcnew.gif\"/>";
                    }
                    #endregion

                    #region ulRestBulletinclassifyImg 过期时间

                    string classifyImg = string.Empty;
                    DateTime dTENews = DateTime.Parse(dr["endTime"].ToString());
                    string viewTimeStr = sydania.Utility.Global.GetTimeSpanStr(DateTime.Parse(dTENews.ToString("yyyy-MM-dd")),DateTime.Now);
                    #endregion

                    #region 展示
                    HtmlGenericControl ctlLi = new HtmlGenericControl("li");
                    // Each item holds a link to the class page, a link to the bulletin page, and
                    // the post time floated right. The bulletin link's title attribute carries the
                    // full title, while its visible text is the shortened one. Database text is
                    // attribute-encoded or HTML-encoded before being concatenated.
                    ctlLi.InnerHtml = "<span style='float:left;'><a href=\"/RecritmentClass/" + dr["classID"].ToString() + "/1.aspx\" title=\"" 
                        + HttpUtility.HtmlAttributeEncode(dr["className"].ToString()) + "\"></a><a class=\"" 
                        + viewClass + "\" href=\"/Recruitment/" + dr["id"].ToString() + ".aspx\" title=\"" 
                        + HttpUtility.HtmlAttributeEncode(dr["title"].ToString()) + "\">" + Server.HtmlEncode(pStrTitle) + "</a></span><span style='float:right;'>" 
                        + Server.HtmlEncode(dr["postTime"].ToString()) + "</span>";
                    ulRestBulletin.Controls.Add(ctlLi);
                    #endregion
                }
            }
        }
        #endregion
    }
}
