/*
 * Lists the current user's restaurants of classes 1, 2 and 3 in a paged DataGrid, optionally
 * filtered by a URL-decoded restName from the query string. Page_Load reads the page number and
 * name, then calls dataGridDatabind, which queries the Rest business object and feeds the rows and
 * count to the grid and pager. ItemCreated attaches a delete confirmation to the link button in
 * each data row's last column. ItemDataBound adds hover styling to every row. When the control is
 * hosted on the menu-template page, it also adjusts each row's menu-type selector and link
 * according to the row's class id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania;
using AjaxPro;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using PageInfoControl;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestManage_BulletinTemplate : System.Web.UI.UserControl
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

        public int PageNo
        {
            set { pageNo = value; }
            get { return pageNo; }
        }
        #endregion

        #region 类实体
        private sydania.BLL.sydaniaUser du = new BLL.sydaniaUser();
        private sydania.BLL.SydaniaClass dc = new BLL.SydaniaClass();
        #endregion

        #region 变量
        /// <summary>
        /// 菜单管理页的url
        /// </summary>
        private string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}";
        /// <summary>
        /// Both URLs keep a {0} placeholder for the restaurant id.
        /// </summary>
        private string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";
        private int pageNo = 1;
        private string restName = "";
        #endregion

        protected void Page_Load(object sender, System.EventArgs e)
        {
            du.checkLogin();
            pageNo = Global.RequestInt("pageNo", 1);
            restName = Global.RequestUrlDecode("restName");
            dataGridDatabind();
        }

        protected void dataGrid_ItemCreated(Object sender, DataGridItemEventArgs e)
        {
            // ItemIndex is -1 for header, footer and pager items, so only data rows get the
            // confirmation.
            int index = e.Item.ItemIndex;
            if (index >= 0)//项
            {
                int colLen = ((DataGrid)sender).Columns.Count;
                // This expects the first control in the last column to be a LinkButton. The script
                // returns false when the user cancels, so the postback is not raised.
                LinkButton lnkBtn = (LinkButton)e.Item.Cells[colLen - 1].Controls[0];
                lnkBtn.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
            }
        }

        private void dataGridDatabind()
        {
            BLL.Rest restBll = new BLL.Rest();
            Model.RestInfo restInfo = new Model.RestInfo();

            restInfo.RestId = 0;
            restInfo.UserId = du.getUserID();
            // Classes are passed as a comma-separated id list. A blank or whitespace-only restName
            // adds no name filter.
            restInfo.ClassIDsIn = "1,2,3";
            if (restName.Trim().Length > 0)
                restInfo.Name = restName;

            // The current index is set first, and the query then reads that same page number back
            // from the pager.
            MyPageControl1.CurrentPageIndex = pageNo;
            Model.DataTableData result = restBll.GetDataTableData(restInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
            dataGrid.DataSource = result.Data;
            dataGrid.DataBind();
            if (result.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = result.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
            }
        }

        protected void dataGrid_ItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            // Normal and alternating rows restore different classes on mouseout, so the striped
            // look returns after hovering.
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

            // Because Contains is used, the menu-type logic runs only when the request path
            // includes RestManage_RestMenuTemplate.aspx. On other pages, rows get hover styling
            // only.
            if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx"))
            {
                if (e.Item.ItemType == ListItemType.Item ||
               e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    // The hidden class id and the selector are looked up in the second-to-last
                    // cell, and the link in the last cell.
                    HtmlInputHidden hidSClassID = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");
                    HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");
                    // For a row with class id below 3 (for example 2), the select loses its option
                    // at index 1 and the link is disabled with a tooltip. A row with class 3 or
                    // above keeps all options and has its saved menu type preselected from
                    // hidMenuType.
                    if (int.Parse(hidSClassID.Value) < 3)
                    {
                        selMenuType.Items.RemoveAt(1);
                        HyperLink hLnk = (System.Web.UI.WebControls.HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                        hLnk.NavigateUrl = "javascript:void(0);";
                        hLnk.Enabled = false;
                        hLnk.ToolTip = "请加入禾木联盟合作店！";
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
