/*
 * A user control that lists the current user's restaurants in a paged DataGrid, optionally
 * filtered by a restName query value. Page_Load checks the login and binds the grid on every
 * request, postbacks included. As rows are created, a delete confirmation is attached to the link
 * button in the last column. As rows are bound, hover styles are added and, on the
 * RestManage_RestMenuTemplate.aspx page only, the menu-type choices and the menu-management link
 * are adjusted according to each row's SClassID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using sydania.Utility;
using sydania.DataProviders;
using sydania.BLL;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManageTemplate : System.Web.UI.UserControl
    {
        string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}";
        string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";
        private sydaniaUser du = new sydaniaUser();
        private SydaniaClass dc = new SydaniaClass();
        private int pageNo = 1;
        private string restName = "";

        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            du.checkLogin();
            // A missing pageNo defaults to page 1.
            pageNo = Global.RequestInt("pageNo", 1);
            restName = Global.RequestUrlDecode("restName");
            dataGridDatabind();
        }

        protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // Header and footer items have ItemIndex -1, so only data rows get the confirmation.
            if (e.Item.ItemIndex >= 0)
            {
                // The first control in the last column is taken to be the delete LinkButton;
                // returning false from the confirm dialog cancels the postback.
                LinkButton lnkButton = (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
                lnkButton.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
            }
        }

        private void dataGridDatabind()
        {
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            RestInfo restInfo = new RestInfo();
            // RestId 0 and the user id ask for the user's restaurants. A name filter is added only
            // when restName is not blank.
            restInfo.RestId = 0;
            restInfo.UserId = du.getUserID();//获取用户账号
            if (restName.Trim().Length > 0)
                restInfo.Name = restName;
            MyPageControl1.CurrentPageIndex = pageNo;
            // MyPageControl1 supplies both the page size and the current page, which was set from
            // pageNo just before this call.
            DataTableData dt = rest.GetDataTableData(restInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            dataGrid.DataSource = dt.Data;
            dataGrid.DataBind();

            if (dt.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = dt.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
            }
        }

        protected void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Ordinary items and alternating items restore different classes on mouseout, so the
            // alternating stripe returns after a hover.
            if (e.Item.ItemType == ListItemType.Item)
            {
                e.Item.Attributes.Add("onmouseover", "this.className='dataGridOver'");
                e.Item.Attributes.Add("onmouseout", "this.className='dataGridTr1'");
            }
            else if (e.Item.ItemType == ListItemType.AlternatingItem)
            {
                e.Item.Attributes.Add("onmouseover", "this.className='dataGridOver'");
                e.Item.Attributes.Add("onmouseout", "this.className='dataGridTr2'");
            }

            // The menu-type adjustments apply only when this control is placed on
            // RestManage_RestMenuTemplate.aspx.
            if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx"))
            {
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    // The hidden SClassID and the menu-type select are looked up in the
                    // second-to-last cell of the row.
                    HtmlInputHidden hidSClassID = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");
                    HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");

                    // For SClassID below 3, the second menu-type option is removed and the
                    // menu-management link is disabled, with a tooltip asking the user to join the
                    // partner stores. Otherwise the select is set to the stored menu type.
                    if (int.Parse(hidSClassID.Value) < 3)
                    {
                        selMenuType.Items.RemoveAt(1);

                        HyperLink lnkMenuManage = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                        lnkMenuManage.NavigateUrl = "javascript:void(0);";
                        lnkMenuManage.Enabled = false;
                        lnkMenuManage.ToolTip = "请加入星河联盟合作店！";
                    }
                    else
                    {
                        HtmlInputHidden hidMenuType = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidMenuType");
                        dc.setDdlByValue(selMenuType, hidMenuType.Value);
                    }
                }
            }
        }
    }
}
