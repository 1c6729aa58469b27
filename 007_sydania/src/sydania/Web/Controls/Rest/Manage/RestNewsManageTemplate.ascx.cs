/*
 * Lists a restaurant's bulletins and activities with paging and optional filters taken from the
 * query string. Page_Load reads the page number, restaurant id, date range, class, state, delete
 * and overdue filters into fields. dltBind then passes these to RestBulletin.Get and fills the
 * repeater and the pager. dlt_ItemDataBound runs for each row: it HTML-encodes the title and
 * reply, shows the reply row only when a reply exists, hides edit and delete for deleted entries,
 * and wires both links to client functions with the row's ids.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using sydania.Model;
namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// 酒楼管理--酒楼公告、活动管理
    /// </summary>
    public class RestNewsManageTemplate : System.Web.UI.UserControl
    {
        protected Repeater dlt;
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
        private int pageSize = 10;
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        private int pageNo = 1;
        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        private sydaniaUser du = new sydaniaUser();
        public int restID=0;
        private string startDate = null;
        private string endDate = null;
        private int classID = 0;
        private int state = 0;
        private int isDelete = 0;
        private int isOverdue = -1;
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            // A missing or non-numeric pageNo falls back to page 1.
            if (Request.QueryString["pageNo"] != null)
            {
                try
                {
                    pageNo = int.Parse(Request.QueryString["pageNo"]);

                }
                catch
                {
                    pageNo = 1;
                }
            }
            else
            {
                pageNo = 1;
            }
            restID = int.Parse(Global.RequestInt("restID"));
            try
            {
                if (Request.QueryString["startDate"] != null)
                    startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();
                if (Request.QueryString["endDate"] != null)
                    endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();
                // A start date after the end date shows a message and returns before dltBind, so
                // the list and pager are not bound on that request.
                if (startDate != null && endDate != null && DateTime.Parse(startDate) > DateTime.Parse(endDate))
                {
                    lblMsg.Text = "开始时间要小于结束时间";
                    lblMsg.Visible = true;
                    return;
                }
            }
            catch
            {
                // Any parse failure clears both dates, so the list is shown with no date filter at
                // all rather than with only one bound.
                startDate = null;
                endDate = null;
            }
            classID = Global.RequestInt("classID",0);
            // When absent, state and isDelete default to -100, isOverdue to -1 and classID to 0.
            state = Global.RequestInt("state", -100);
            isDelete = Global.RequestInt("isDelete", -100);
            isOverdue = Global.RequestInt("isOverdue", -1);
            dltBind();
        }
        /// <summary>
        /// 绑定酒楼公告,活动
        /// </summary>
        private void dltBind()
        {
            sydania.BLL.RestBulletin rest = new sydania.BLL.RestBulletin();
            RestBulletinInfo info = new RestBulletinInfo();
            info.RestId = restID;
            info.UserId = du.getUserID();
            info.State = state;
            info.IsDelete = isDelete.ToString();
            info.IsOverdue = isOverdue;
            info.ClassID = classID;
            MyPageControl1.CurrentPageIndex = pageNo;
            // The page size comes from MyPageControl1, and either date string may be null here.
            DataTableData dt = rest.Get(info, MyPageControl1.PageSize, PageNo,startDate,endDate);
            dlt.DataSource = dt.Data;
            dlt.DataBind();
            // An empty result hides the pager and shows lblMsg.
            if (dt.RecordCount>0)
            {
                MyPageControl1.TotalRecord = dt.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
                lblMsg.Visible = true;
            }
        }

        protected void dlt_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry these controls; header and footer rows are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                HtmlAnchor ho = (HtmlAnchor)e.Item.FindControl("lnkEdit");
                HtmlAnchor hd = (HtmlAnchor)e.Item.FindControl("lnkDelete");
                Label lblID = (Label)e.Item.FindControl("lblID");
                Label lblRestID = (Label)e.Item.FindControl("lblRestID");
                Label lblState = (Label)e.Item.FindControl("lblState");
                Label lblIsDelete = (Label)e.Item.FindControl("lblIsDelete");
                Label lblIsOverdue = (Label)e.Item.FindControl("lblIsOverdue");
                Label lblTitle = (Label)e.Item.FindControl("lblTitle");
                Label lblReply = (Label)e.Item.FindControl("lblReply");
                HtmlTableRow trReply = (HtmlTableRow)e.Item.FindControl("trReply");
                // The reply row is shown only when there is reply text. Title and reply are
                // HTML-encoded, so their text is displayed as plain text rather than as markup.
                if (lblReply.Text.Length > 0)
                {
                    trReply.Visible = true;
                    lblReply.Text = Server.HtmlEncode(lblReply.Text);
                }
                lblTitle.Text = Server.HtmlEncode(lblTitle.Text);
                // These locals hold the row's own values and hide the filter fields of the same
                // names inside this method; int.Parse throws if a label is empty.
                int id = int.Parse(lblID.Text);
                int restId = int.Parse(lblRestID.Text);
                int state = int.Parse(lblState.Text);
                int isDelete = int.Parse(lblIsDelete.Text);
                int isOverdue = int.Parse(lblIsOverdue.Text);
                // A published entry that is not deleted keeps both links, and so does any other
                // combination except isDelete 1, which hides both.
                if (state == 1 && isDelete == 0)
                {
                    /*
                     * 发布的消息仍可编辑和删除
                     */
                }
                else if (isDelete == 1)
                {
                    ho.Visible = false;
                    hd.Visible = false;
                }
                // Edit passes the bulletin id and the restaurant id, and delete passes only the
                // bulletin id, to script functions on the page.
                ho.Attributes.Add("onclick", "RestNewsModify(" + id.ToString() + "," + restId.ToString() + ")");
                hd.Attributes.Add("onclick", "Delete(" + id.ToString() + ")");
            }
        }

    }
}
