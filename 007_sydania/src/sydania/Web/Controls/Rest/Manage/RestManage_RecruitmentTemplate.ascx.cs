/*
 * Lists the current user's restaurants in class 5 in a paged grid, optionally filtered by a name
 * taken from the query string, and sets per-row behaviour as rows are built. Page_Load reads
 * pageNo and restName and rebinds on every request, postbacks included. ItemCreated adds a delete
 * confirmation to the last column. ItemDataBound sets hover styles and, only when the grid is
 * hosted on RestManage_RestMenuTemplate.aspx, adjusts each row's menu type selector and manage
 * link.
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
    public class RestManage_RecruitmentTemplate : System.Web.UI.UserControl
    {
        protected DataGrid dataGrid;
        protected PageInfoControl.myPageControl MyPageControl1;
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return ((ASP.global_asax)(Context.ApplicationInstance)); }
        }
        private sydaniaUser du = new sydaniaUser();
        private SydaniaClass dc = new SydaniaClass();
        private string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}";
        private string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";
        int pageNo = 1;
        private string restName = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            du.checkLogin();
            // pageNo falls back to 1 when it is missing; restName is URL-decoded before it is used
            // as a filter.
            pageNo = Global.RequestInt("pageNo", 1);
            restName = Global.RequestUrlDecode("restName");
            dataGridDatabind();
        }
        /// <summary>
        /// 删除操作的确认
        /// </summary>
        protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // Header, footer and separator rows have a negative ItemIndex and hold no delete
            // button.
            if (e.Item.ItemIndex < 0)
                return;
            // The last column must contain a LinkButton as its first control. The confirm returns
            // false on cancel, so no postback is raised.
            LinkButton lb =
                (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
            lb.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
        }

        private void dataGridDatabind()
        {
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            RestInfo info = new RestInfo();
            // RestId stays 0 and the user id is set, so the query is keyed on the user; the name
            // filter is added only when restName is not blank.
            info.RestId = 0;
            info.UserId = du.getUserID();
            info.ClassIDsIn = "5";
            if (restName.Trim().Length > 0)
                info.Name = restName;
            MyPageControl1.CurrentPageIndex = pageNo;
            DataTableData dt = rest.GetDataTableData(info, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            dataGrid.DataSource = dt.Data;
            dataGrid.DataBind();
            // When there are no records, the pager is hidden instead of being given a total of
            // zero.
            if (dt.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = dt.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
            }
        }
        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }

        }
        protected void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Item and AlternatingItem rows restore different classes on mouse out, so the
            // striping returns after hover.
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
            // For this page, the second-to-last cell must hold the hidSClassID and hidMenuType
            // hidden inputs and the selMenuType select, and the last cell must hold a HyperLink as
            // its first control.
            if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx"))
            {
                if (e.Item.ItemType == ListItemType.Item ||
                  e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    HtmlInputHidden hid = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");
                    HtmlSelect select = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");
                    if (int.Parse(hid.Value) < 3)
                    {
                        //分类编号小于3时，去掉菜单类型选项并禁用管理链接
                        select.Items.RemoveAt(1);
                        HyperLink manageLink = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                        manageLink.NavigateUrl = "javascript:void(0);";
                        manageLink.Enabled = false;
                        manageLink.ToolTip = "请加入示例联盟合作店！";
                    }
                    else
                    {
                        // For class ids of 3 and above, the selector is set to the row's stored
                        // menu type instead of losing an option.
                        HtmlInputHidden hidType = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidMenuType");
                        dc.setDdlByValue(select, hidType.Value);
                    }


                }
            }
        }

    }
}
