/*
 * Lists one restaurant's recruitment bulletins for the current user in a paged repeater. Page_Load
 * reads the page number, restaurant id, date range and filter flags from the query string into
 * fields. It then calls dltBind, which passes these to the bulletin business object and feeds the
 * returned rows and record count to the repeater and pager. As each row binds, dlt_ItemDataBound
 * HTML-encodes the title and reply and shows the reply row only when a reply exists. It also hides
 * edit and delete on deleted rows and wires client onclick handlers carrying the row ids.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using sydania;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using Brettle.Web.NeatUpload;
using PageInfoControl;
using sydania.Web.App_Code;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManageRecruitmentTemplate : System.Web.UI.UserControl
    {
        #region 属性

        /// <summary>
        /// profile对象
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }

        /// <summary>
        /// application对象
        /// </summary>
        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        #endregion

        #region 变量
        private int pageSize = 10;
        private int pageNo = 1;
        public int restID = 0;
        private string startDate = null;
        private string endDate = null;
        private int classID = 0;
        /// <summary>
        /// Page_Load replaces these defaults before dltBind reads them: state and isDelete fall
        /// back to -100, and isOverdue to -1, when the query lacks them.
        /// </summary>
        private int state = 0;
        private int isDelete = 0;
        /// <summary>
        /// 是否过期
        /// </summary>
        private int isOverdue = -1;
        #endregion

        #region 属性
        /// <summary>
        /// 分页的列表大小
        /// </summary>
        public int PageSize
        {
            set { pageSize = value; }
            get { return pageSize; }
        }

        /// <summary>
        /// 当前页数
        /// </summary>
        public int PageNo
        {
            set { pageNo = value; }
            get { return pageNo; }
        }
        #endregion

        #region 类实体
        private sydania.BLL.sydaniaUser du = new BLL.sydaniaUser();
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            du.checkLogin();
            // A missing pageNo gives page 1, and so does a non-numeric one such as "abc", through
            // the catch.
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

            // The one-argument RequestInt overload yields a string here, which int.Parse turns
            // into the restaurant id used by the query.
            restID = int.Parse(Global.RequestInt("restID"));

            //验证时间参数
            try
            {
                // Each present date is round-tripped through DateTime.Parse and ToString, so the
                // value passed on is in the server culture's format rather than the raw query
                // text.
                if (Request.QueryString["startDate"] != null)
                    startDate = DateTime.Parse(Request.QueryString["startDate"]).ToString();
                if (Request.QueryString["endDate"] != null)
                    endDate = DateTime.Parse(Request.QueryString["endDate"]).ToString();
                // When both dates are present and the start is later than the end, the message is
                // shown and Page_Load returns before dltBind, so no list is bound at all.
                if (startDate != null && endDate != null && DateTime.Parse(startDate) > DateTime.Parse(endDate))
                {
                    lblMsg.Text = "开始时间要小于结束时间";
                    lblMsg.Visible = true;
                    return;
                }
            }
            catch
            {
                // Any unparsable date clears both bounds, so one bad value drops the whole date
                // filter rather than only that end.
                startDate = null;
                endDate = null;
            }

            classID = Global.RequestInt("classID", 0);
            state = Global.RequestInt("state", -100);
            isDelete = Global.RequestInt("isDelete", -100);
            isOverdue = Global.RequestInt("isOverdue", -1);

            dltBind();
        }

        //绑定数据
        private void dltBind()
        {
            BLL.RestBulletin rb = new BLL.RestBulletin();
            Model.RestBulletinInfo rbInfo = new Model.RestBulletinInfo();

            rbInfo.RestId = restID;
            rbInfo.UserId = du.getUserID();
            rbInfo.State = state;
            rbInfo.IsDelete = isDelete.ToString();
            rbInfo.IsOverdue = isOverdue;
            // The class filter is fixed at 5 for this list.
            rbInfo.ClassID = 5;
            // The pager's index is set before the query so it renders the same page. The query
            // takes PageNo, which returns the same pageNo field.
            MyPageControl1.CurrentPageIndex = pageNo;
            Model.DataTableData result = rb.Get(rbInfo, MyPageControl1.PageSize, PageNo, startDate, endDate);
            dlt.DataSource = result.Data;
            dlt.DataBind();
            // With zero records the pager is hidden and lblMsg is shown. Its text comes from the
            // markup, because only the date-error branch sets Text in code.
            if (result.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = result.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
                lblMsg.Visible = true;
            }
        }

        protected void dlt_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items hold none of these controls, so only data and
            // alternating items are processed.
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

                // trReply is made visible here only when the bound reply text is non-empty. The
                // visibility test uses the raw text, before it is encoded.
                if (lblReply.Text.Length > 0)
                {
                    trReply.Visible = true;
                    lblReply.Text = Server.HtmlEncode(lblReply.Text);
                }
                lblTitle.Text = Server.HtmlEncode(lblTitle.Text);

                // The labels hold the bound column values as text. int.Parse expects each row to
                // carry numeric id, restaurant, state, delete and overdue values.
                int id = int.Parse(lblID.Text);
                int restId =int.Parse(lblRestID.Text);
                int state = int.Parse(lblState.Text);
                int isDelete = int.Parse(lblIsDelete.Text);
                int isOverdue = int.Parse(lblIsOverdue.Text);

                //已屏蔽状态下获取的列表,取消编辑、删除按钮
                if (state == 1 && isDelete == 0)
                {
                }
                else if (isDelete == 1)
                {
                    // Rows with isDelete 1 lose both buttons. A row with state 1 and isDelete 0
                    // keeps them, as does every other combination.
                    lnkEdit.Visible = false;
                    lnkDelete.Visible = false;
                }

                // The ids are concatenated into the client call: for example, id 12 and restId 3
                // give RestRecruitmentModify(12,3) and Delete(12).
                lnkEdit.Attributes.Add("onclick", "RestRecruitmentModify(" + id.ToString() + "," + restId.ToString() + ")");
                lnkDelete.Attributes.Add("onclick", "Delete(" + id.ToString() + ")");
            }
        }

    }
}
