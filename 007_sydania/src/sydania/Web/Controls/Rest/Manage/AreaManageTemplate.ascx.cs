/*
 * Lists the current user's building areas one page at a time, filtered by verification state, and
 * greys out the actions on verified rows. Page_Load reads the page number and state from the query
 * string and rebinds the repeater on every request. repArea_ItemDataBound then runs once per row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Model;
using sydania.BLL;
using sydania.Utility;
using PageInfoControl;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class AreaManageTemplate : System.Web.UI.UserControl
    {
        public int pageNo = 1;
        public int state = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            pageNo = Global.RequestInt("pageNo", 1);
            // A missing state becomes -1 and is passed to GetAreaData as the text "-1".
            state = Global.RequestInt("state", -1);//1已验证，0未验证
            repBind();
        }

        private void repBind()
        {
            AddressInfo info = new AddressInfo();
            Address adblal = new Address();
            MyPageControl1.CurrentPageIndex = pageNo;
            sydaniaUser du = new sydaniaUser();
            info.UserId = du.getUserID();
            info.AreaState = state.ToString();
            DataTableData dtd = adblal.GetAreaData(info, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            if (dtd.Data != null)
            {
                MyPageControl1.TotalRecord = dtd.RecordCount;
                // Adds a display column: state 0 shows 未验证, state 1 shows 已验证, and any other value
                // leaves the cell empty.
                dtd.Data.Columns.Add(new DataColumn("AreaStateName", typeof(string)));
                for (int i = 0; i < dtd.Data.Rows.Count;i++ )
                {
                    if (Convert.ToInt32(dtd.Data.Rows[i]["state"]) == 0)
                    {
                        dtd.Data.Rows[i]["AreaStateName"] = "未验证";
                    }
                    else if (Convert.ToInt32(dtd.Data.Rows[i]["state"]) == 1)
                    {
                        dtd.Data.Rows[i]["AreaStateName"] = "已验证";
                    }
                }
            }
            // With no records the pager is hidden and the message label is shown, though the
            // repeater is still bound below.
            if (MyPageControl1.TotalRecord == 0)
            {
                MyPageControl1.Visible = false;
                lblMsg.Visible = true;
            }
            repArea.DataSource = dtd.Data;
            repArea.DataBind();
        }
        /// <summary>
        /// 删除为未验证建筑物
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void repArea_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label lblState = (Label)e.Item.FindControl("lblState");
                // Rows in state 1 (verified) swap their modify and delete links for grey labels,
                // so verified entries cannot be changed or removed from this list. lblState must
                // hold an integer or int.Parse throws.
                if (int.Parse(lblState.Text) == 1)
                {
                    HtmlAnchor lnkDelete = (HtmlAnchor)e.Item.FindControl("lnkDelete");
                    Label lblDelete = (Label)e.Item.FindControl("lblDelete");
                    HtmlAnchor lnkModify = (HtmlAnchor)e.Item.FindControl("lnkModify");
                    Label lblModify = (Label)e.Item.FindControl("lblModify");
                    lnkModify.Visible = false;
                    lblModify.Visible = true;
                    lblModify.Attributes.Add("style", "cursor:pointer;color:#999999");
                    lnkDelete.Visible = false;
                    lblDelete.Visible = true;
                    lblDelete.Attributes.Add("style", "cursor:pointer;color:#999999");
                }
            }
        }
    }
}
