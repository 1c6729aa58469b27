/*
 * A user control that shows a restaurant's bulletins with paging in a repeater. Each time it
 * loads, it checks the login, reads the page number, restaurant id, optional date range and filter
 * values from the query string, and then calls dltBind. dltBind asks the RestBulletin business
 * class for one page and binds it to dlt. When each item is bound, dlt_ItemDataBound HTML-encodes
 * the item's title and reply, points its edit and delete links at client script, and hides both
 * links for deleted bulletins.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestBulletinManageTemplate : System.Web.UI.UserControl
    {
        /// <summary>
        /// This default page size is exposed through PageSize, but dltBind takes its page size from
        /// MyPageControl1.PageSize.
        /// </summary>
        private int pageSize = 10;
        private int pageNo = 1;
        public int restID = 0;
        private string startDate = null;//搜索时间       
        private string endDate = null;

        private int classID = 0;  //分类ID
        private int state = 0;//状态
        private int isDelete = 0;
        private int isOverdue = -1;
        private sydaniaUser du = new sydaniaUser();

        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }
        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {

            du.checkLogin();
            // A pageNo that is missing or not numeric falls back to page 1.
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
            // The single-argument RequestInt result is used as a string and parsed into the
            // restaurant id.
            restID = int.Parse(Global.RequestInt("restID"));
            try
            {

                // Each date is normalised by parsing it and formatting it again. If either date
                // fails to parse, the catch clears both, so no date filter is applied.
                if (Request.QueryString["startDate"] != null)
                    startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();
                if (Request.QueryString["endDate"] != null)
                    endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();

                // When the start date is after the end date, the message is shown and the method
                // returns before dltBind, so the list is not filled.
                if (startDate != null && endDate != null && DateTime.Parse(startDate) > DateTime.Parse(endDate))
                {
                    lblMsg.Text = "开始时间要小于结束时间";
                    lblMsg.Visible = true;
                    return;
                }
            }
            catch
            {
                startDate = null;
                endDate = null;
            }

            classID = Global.RequestInt("classID", 0);
            // When a parameter is absent, -100 is used for state and isDelete and -1 for
            // isOverdue. These values are passed unchanged to RestBulletinInfo.
            state = Global.RequestInt("state", -100);
            isDelete = Global.RequestInt("isDelete", -100);
            isOverdue = Global.RequestInt("isOverdue", -1);
            dltBind();
        }

        private void dltBind()
        {
            sydania.BLL.RestBulletin restbll = new sydania.BLL.RestBulletin();
            RestBulletinInfo restbulinfo = new RestBulletinInfo();
            restbulinfo.RestId = restID;
            restbulinfo.UserId = du.getUserID();
            restbulinfo.State = state;
            restbulinfo.IsDelete = isDelete.ToString();
            restbulinfo.IsOverdue = isOverdue;
            restbulinfo.ClassID = classID;
            // Limits the bulletins to class ids 1, 2 and 3 (eat, stay, play).
            restbulinfo.ClassIDsIn = "1,2,3";//吃，住，玩
            // The pager's current page is set before the query. Get receives PageNo, which reads
            // the same pageNo field.
            MyPageControl1.CurrentPageIndex = pageNo;
            DataTableData dt = restbll.Get(restbulinfo, MyPageControl1.PageSize, PageNo, startDate, endDate);
            dlt.DataSource = dt.Data;
            dlt.DataBind();
            // With no records the pager is hidden and lblMsg is shown instead of an empty list.
            if (dt.RecordCount > 0)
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
            // Only data items carry these controls; header and footer items are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                HtmlAnchor lnkEdit = (HtmlAnchor)e.Item.FindControl("lnkEdit");
                HtmlAnchor lnkDelete = (HtmlAnchor)e.Item.FindControl("lnkDelete");

                Label lblID = (Label)e.Item.FindControl("lblID");
                Label lblRestID = (Label)e.Item.FindControl("lblRestID");
                Label lblState = (Label)e.Item.FindControl("lblState");
                Label lblIsDelete = (Label)e.Item.FindControl("lblIsDelete");
                Label lblIsOverdue = (Label)e.Item.FindControl("lblIsOverdue");
                Label lblTitle = (Label)e.Item.FindControl("lblTitle");
                Label lblReply = (Label)e.Item.FindControl("lblReply");
                HtmlTableRow trReply = (HtmlTableRow)e.Item.FindControl("trReply");

                // The reply row is shown only when the bulletin has reply text.
                if (lblReply.Text.Length > 0)
                {
                    trReply.Visible = true;
                    lblReply.Text = Server.HtmlEncode(lblReply.Text);
                }

                lblTitle.Text = Server.HtmlEncode(lblTitle.Text);

                // The ids and flags are parsed from the label texts of the bound item, and a
                // non-integer text throws here.
                int ID = int.Parse(lblID.Text);
                int RestID = int.Parse(lblRestID.Text);
                int State = int.Parse(lblState.Text);
                int IsDelete = int.Parse(lblIsDelete.Text);
                int IsOverdue = int.Parse(lblIsOverdue.Text);

                if (State == 1 && IsDelete == 0)
                { }
                else if (IsDelete == 1)
                {

                    // A deleted bulletin (IsDelete 1) loses both its edit and delete links.
                    lnkEdit.Visible = false;
                    lnkDelete.Visible = false;
                }


                // The client handlers receive the bulletin id, and for editing also the restaurant
                // id.
                lnkEdit.Attributes.Add("onclick", "RestBulletinModify(" + ID.ToString() + "," + RestID.ToString() + ")");
                lnkDelete.Attributes.Add("onclick", "Delete(" + ID.ToString() + ")");

            }
        }
    }
}
