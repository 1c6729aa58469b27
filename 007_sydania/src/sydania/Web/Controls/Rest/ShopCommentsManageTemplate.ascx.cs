/*
 * Lists one restaurant's customer comments page by page, with rating images, reply styling and
 * audit status. Page_Load reads pageNo, restID and auditing from the request and asks the Rest
 * business object whether the current user manages that restaurant. It then calls dltBind, which
 * queries the comments, adds a running row number and binds them to the repeater.
 * rptComments_ItemDataBound formats each item. The isManager flag it shares with Page_Load decides
 * whether the manage buttons and audit status show.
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


namespace sydania.Web.Controls.Rest
{
    public partial class ShopCommentsManageTemplate : System.Web.UI.UserControl
    {
        int pageSize = 5;
        int pageNo = 1;
        public int restID = 0;
        int auditing = -2;
        string startDate = null;
        string endDate = null;
        public int Row = 0;
        bool isManager = false;
        public int Num = 0;
        /// <summary>
        /// img1 is repeated once per point for a positive score, and img2 once per point for a
        /// negative one.
        /// </summary>
        string img1 = "<img src='/images/System/strong.gif'/>";
        string img2 = "<img src='/images/System/weak.gif'/>";

        sydaniaUser du = new sydaniaUser();

        protected void Page_Load(object sender, EventArgs e)
        {

            pageNo = Global.RequestInt("pageNo", 1);
            restID = int.Parse(Global.RequestInt("restID"));
            auditing = Global.RequestInt("auditing", -2);

            sydania.BLL.Rest r = new sydania.BLL.Rest();
            // Read once per request and used for every repeater item.
            isManager = r.IsManager(restID);

            dltBind();
        }


        private void dltBind()
        {
            ShopComments sc = new  ShopComments();
            ShopCommentsInfo scInfo = new ShopCommentsInfo();
            
            scInfo.ShopId = restID;
            scInfo.Auditing = auditing;
            // startDate and endDate stay null here, so no date range is passed.
            scInfo.StartTime = startDate;
            scInfo.EndTime = endDate;

            this.MyPageControl1.CurrentPageIndex = pageNo;

            DataTableData DtData = sc.GetTable(scInfo, this.MyPageControl1.PageSize, pageNo, 1);
            if (DtData.RecordCount > 0)
            {
                // Row numbers continue across pages. With pageSize 5 on page 3, the first row is
                // (3 - 1) * 5 + 0 + 1 = 11. The column is added only when records exist.
                DtData.Data.Columns.Add("row", typeof(int));
                for (int i = 0; i < DtData.Data.Rows.Count; i++)
                {
                    DtData.Data.Rows[i]["row"] = (pageNo - 1) * pageSize + i + 1;
                }
            }

            this.rptComments.DataSource = DtData.Data;
            this.rptComments.DataBind();

            // With no records, the pager is hidden and the empty message is shown instead.
            if (DtData.RecordCount > 0)
            {
                this.MyPageControl1.TotalRecord = DtData.RecordCount;
            }
            else
            {
                this.MyPageControl1.Visible = false;
                this.lblMsg.Visible = true;
            }
        }
        protected void rptComments_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //回复图片布局
                HtmlGenericControl divReply = (HtmlGenericControl)e.Item.FindControl("divReply");

                HtmlInputHidden hidKPoint = (HtmlInputHidden)e.Item.FindControl("hidKPoint");
                Label lblKPoint = (Label)e.Item.FindControl("lblKPoint");
                // A score above zero is capped at the KPointMax app setting and uses img1. A score
                // below zero is floored at KPointMin, made positive and uses img2. Zero yields no
                // images. With KPointMin -5, a score of -8 becomes 5 repeats of img2.
                int KPoint = int.Parse(hidKPoint.Value);
                string img = "";
                string imgName = "";
                if (KPoint > 0)
                {
                    if (KPoint > int.Parse(Global.GetApp("KPointMax"))) KPoint = int.Parse(Global.GetApp("KPointMax"));
                    imgName = img1;
                }
                else if (KPoint < 0)
                {
                    if (KPoint < int.Parse(Global.GetApp("KPointMin"))) KPoint = int.Parse(Global.GetApp("KPointMin"));
                    imgName = img2;
                    KPoint = -KPoint;
                }
                for (int j = 0; j < KPoint; j++)
                {
                    img += imgName;
                }

                HtmlInputHidden hidSPoint = (HtmlInputHidden)e.Item.FindControl("hidSPoint");
                Label lblSPoint = (Label)e.Item.FindControl("lblSPoint");
                // The same capping runs for the S score with SPointMax and SPointMin, reusing
                // KPoint after img and imgName are reset.
                KPoint = int.Parse(hidSPoint.Value);
                img = "";
                imgName = "";
                if (KPoint > 0)
                {
                    if (KPoint > int.Parse(Global.GetApp("SPointMax"))) KPoint = int.Parse(Global.GetApp("SPointMax"));
                    imgName = img1;
                }
                else if (KPoint < 0)
                {
                    if (KPoint < int.Parse(Global.GetApp("SPointMin"))) KPoint = int.Parse(Global.GetApp("SPointMin"));
                    imgName = img2;
                    KPoint = -KPoint;
                }
                for (int j = 0; j < KPoint; j++)
                {
                    img += imgName;
                }

                Label lblReplyTime = (Label)e.Item.FindControl("lblReplyTime");
                Label lblReplySource = (Label)e.Item.FindControl("lblReplySource");
                Label lblReplyUserName = (Label)e.Item.FindControl("lblReplyUserName");
                Label lblPostTime = (Label)e.Item.FindControl("lblPostTime");
                // Both times are parsed from the bound label text and rewritten by
                // Global.GetTimeStr; text that is not a date makes DateTime.Parse throw.
                lblReplyTime.Text = Global.GetTimeStr(DateTime.Parse(lblReplyTime.Text));
                lblPostTime.Text = Global.GetTimeStr(DateTime.Parse(lblPostTime.Text));

                Label lblReply = (Label)e.Item.FindControl("lblReply");//获取商家回复前
                string replyCss = "replyCss1";
                string replySourceCss = "replySourceCss1";
                // Reply source 2 switches the reply block and the user name to the second pair of
                // CSS classes; any other number keeps the first pair.
                if (int.Parse(lblReplySource.Text) == 2)
                {
                    replyCss = "replyCss2";
                    replySourceCss = "replySourceCss2";
                }
                divReply.Attributes.Add("class", replyCss);
                lblReplyUserName.Attributes.Add("class", replySourceCss);

                HtmlInputHidden hidAudting = (HtmlInputHidden)e.Item.FindControl("hidAudting");
                Label lblAudting = (Label)e.Item.FindControl("lblAudting");
                // Audit codes -1, 0 and 1 show as void, not audited and audited; any other code
                // leaves the label as bound.
                int auditing = int.Parse(hidAudting.Value);
                if (auditing == -1)
                {
                    lblAudting.Text = "作废";
                }
                else if (auditing == 0)
                {
                    lblAudting.Text = "未审核";
                }
                else if (auditing == 1)
                {
                    lblAudting.Text = "已审核";
                }

                // Managers see the manage buttons, and the reply-info row is hidden when there is
                // no reply. Other visitors get no buttons, see the reply block only when a reply
                // exists, and see no audit status.
                if (isManager)
                {
                    Panel panManageButton = (Panel)e.Item.FindControl("panManageButton");
                    panManageButton.Visible = true;
                    if (lblReply.Text.Trim().Length == 0)
                    {
                        HtmlTableRow trReplyInfo = (HtmlTableRow)e.Item.FindControl("trReplyInfo");
                        trReplyInfo.Visible = false;
                    }
                }
                else
                {
                    Panel panManageButton = (Panel)e.Item.FindControl("panManageButton");
                    panManageButton.Visible = false;
                    if (lblReply.Text.Trim().Length > 0)
                    {
                        divReply.Visible = true;
                    }
                    else
                    {
                        divReply.Visible = false;
                    }

                    HtmlGenericControl divAudting = (HtmlGenericControl)e.Item.FindControl("divAudting");
                    divAudting.Visible = false;
                }
            }
        }
    }
}
