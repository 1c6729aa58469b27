/*
 * Lists one page of a shop's comments for its manager, after a login check and a manager check for
 * that shop. Page_Load reads the page number, shop id, audit filter and optional date range from
 * the query string into fields, and then calls dltBind. dltBind passes those fields to the
 * business layer, numbers the rows, binds the repeater, and either sets the pager total or shows
 * the empty message. As each row binds, rptComments_ItemDataBound turns two hidden point values
 * into rows of strong or weak images and turns the audit code into a status label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// 店铺评论管理
    /// </summary>
    public class ShopCommentsManageTemplate : System.Web.UI.UserControl
    {
        protected Repeater rptComments;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected Label lblMsg;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        /// <summary>
        /// Only used to work out the running row number in dltBind; the query itself takes its page
        /// size from MyPageControl1.PageSize.
        /// </summary>
        private int pageSize = 10;
        private int pageNo = 1;
        private int restID = 0;                  //酒楼编号
        /// <summary>
        /// -2 is kept when the query string has no auditing value, and is passed as is to the
        /// comment query.
        /// </summary>
        private int auditing = -2;               //状态
        /// <summary>
        /// Both dates are held as strings from DateTime.ToString(), or null when absent or
        /// unparsable.
        /// </summary>
        private string startDate = null;         //开始时间
        private string endDate = null;           //结束时间
        public int Num = 0;

        private sydaniaUser du = new sydaniaUser();
        private string img1 = "<img src='/images/System/strong.gif'/>";
        private string img2 = "<img src='/images/System/weak.gif'/>";
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            pageNo = Global.RequestInt("pageNo", 1);
            restID = int.Parse(Global.RequestInt("restID"));
            // Runs after restID is read, so the check applies to the same shop whose comments are
            // loaded below.
            new sydania.BLL.Rest().CheckManger(restID);
            auditing = Global.RequestInt("auditing", -2);
            // One unparsable date clears both, so the list drops the date filter entirely; for
            // example, a valid startDate with endDate=abc gives no date range.
            try
            {
                if (Request.QueryString["startDate"] != null)
                    startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();
                if (Request.QueryString["endDate"] != null)
                    endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();
            }
            catch
            {
                startDate = null;
                endDate = null;
            }
            dltBind();
        }
        /// <summary>
        /// 绑定
        /// </summary>
        private void dltBind()
        {
            ShopComments sc = new ShopComments();
            ShopCommentsInfo info = new ShopCommentsInfo();
            info.ShopId = restID;
            info.Auditing = auditing;
            info.StartTime = startDate;
            info.EndTime = endDate;
            MyPageControl1.CurrentPageIndex = pageNo;
            DataTableData dt = sc.GetTable(info, MyPageControl1.PageSize, pageNo, 1);
            if (dt.RecordCount > 0)
            {
                // The row column is added only when there are records.
                dt.Data.Columns.Add("row", typeof(int));
                for (int i = 0; i < dt.Data.Rows.Count; i++)
                {
                    // Numbers continue across pages: with pageNo 3, pageSize 10 and i 0, the row
                    // shows 21.
                    dt.Data.Rows[i]["row"] = (pageNo - 1) * pageSize + i + 1;
                }
            }
            rptComments.DataSource = dt.Data;
            rptComments.DataBind();

            if (dt.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = dt.RecordCount;
            }
            else
            {
                // With no records the pager is hidden and lblMsg shows instead.
                MyPageControl1.Visible = false;
                lblMsg.Visible = true;
            }

        }

        protected void rptComments_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The hidden fields must hold integers, since int.Parse throws on an empty or
                // non-numeric value.
                HtmlInputHidden h = (HtmlInputHidden)e.Item.FindControl("hidKPoint");
                Label l = (Label)e.Item.FindControl("lblKPoint");
                int point = int.Parse(h.Value);
                string spoint = "";
                string spointImg = "";
                // Positive points are capped at the KPointMax app setting and drawn as that many
                // strong images. Negative points are floored at KPointMin and drawn as their
                // absolute count of weak images, so -7 with a minimum of -5 gives five weak
                // images. Zero leaves the label empty.
                if (point > 0)
                {
                    if (point > int.Parse(Global.GetApp("KPointMax")))
                        point = int.Parse(Global.GetApp("KPointMax")); ;
                    spointImg = img1;
                }
                else if (point < 0)
                {
                    if (point < int.Parse(Global.GetApp("KPointMin")))
                        point = int.Parse(Global.GetApp("KPointMin"));
                    spointImg = img2;
                    point = -point;
                }
                for (int i = 0; i < point; i++)
                {
                    spoint += spointImg;
                }
                l.Text = spoint;

                // Same rendering as above for the second point value, using its own SPointMax and
                // SPointMin limits.
                h = (HtmlInputHidden)e.Item.FindControl("hidSPoint");
                l = (Label)e.Item.FindControl("lblSPoint");
                point = int.Parse(h.Value);
                spoint = "";
                spointImg = "";
                if (point > 0)
                {
                    if (point > int.Parse(Global.GetApp("SPointMax")))
                        point = int.Parse(Global.GetApp("SPointMax"));
                    spointImg = img1;
                }
                else if (point < 0)
                {
                    if (point < int.Parse(Global.GetApp("SPointMin")))
                        point = int.Parse(Global.GetApp("SPointMin"));
                    spointImg = img2;
                    point = -point;
                }
                for (int i = 0; i < point; i++)
                {
                    spoint += spointImg;
                }
                l.Text = spoint;

                HtmlInputHidden h1 = (HtmlInputHidden)e.Item.FindControl("hidAudting");
                Label l1 = (Label)e.Item.FindControl("lblAudting");
                int state = int.Parse(h1.Value);
                // Codes other than -1, 0 and 1 leave the label text as set in the markup.
                if (state == -1)
                {
                    l1.Text = "作废";
                }
                else if (state == 0)
                {
                    l1.Text = "未审核";
                }
                else if (state == 1)
                {
                    l1.Text = "已审核";
                }
            }
        }
    }
}
