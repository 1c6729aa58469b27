/*
 * Lists the signed-in user's Rest records in a paged DataGrid, optionally filtered by a restName
 * query value, with no class filter applied. Every request checks the login, reads pageNo and
 * restName from the query string and rebinds, so the grid follows the current URL. Row events add
 * a delete confirmation to the last column and hover styling. They also run a menu-type
 * adjustment, but only when the request path contains RestManage_RestMenuTemplate.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;

namespace sydania.Web.Controls.Rest.Manage
{
    public class RestManage_CommentsTemplate : System.Web.UI.UserControl
    {
        protected DataGrid dataGrid;
        protected PageInfoControl.myPageControl MyPageControl1;

        sydaniaUser du = new sydaniaUser();

        SydaniaClass dc = new SydaniaClass();

        string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}";
        string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";


        int pageNo = 1;
        string restName = "";

        public int PageNo
        {
            get { return pageNo; }
            set { pageNo = value; }
        }

        protected DefaultProfile Profile
        {
            get { return ((DefaultProfile)(this.Context.Profile)); }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)(this.Context.ApplicationInstance); }
        }
        //======================

        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack check, so the grid is also rebound on postbacks, before any
            // control event handlers run.
            du.checkLogin();
            pageNo = Global.RequestInt("pageNo", 1);
            restName = Global.RequestUrlDecode("restName");

            dataGridDatabind();
        }

        protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
        {
            // ItemIndex is -1 for header, footer and pager items, so only data rows are touched.
            // The last grid column's first control must be a LinkButton.
            if (e.Item.ItemIndex >= 0)
            {
                LinkButton lb = (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
                // Cancelling the dialog makes the handler return false, which blocks the delete
                // postback.
                lb.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
            }
        }

        private void dataGridDatabind()
        {
            sydania.BLL.Rest inBll = new sydania.BLL.Rest();
            sydania.Model.RestInfo inModel = new sydania.Model.RestInfo();

            // Only UserId and, when given, Name narrow the query; ClassIDsIn is not set here.
            inModel.RestId = 0;
            inModel.UserId = du.getUserID();
            if (restName.Trim().Length > 0) inModel.Name = restName;

            // The page index comes from the query string and the page size from the pager control,
            // and both are read for the call below.
            MyPageControl1.CurrentPageIndex = pageNo;
            sydania.Model.DataTableData dtd = inBll.GetDataTableData(inModel, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);

            dataGrid.DataSource = dtd.Data;
            dataGrid.DataBind();

            // The total is set only when rows exist; an empty result hides the pager.
            if (dtd.RecordCount > 0)
            {
                MyPageControl1.TotalRecord = dtd.RecordCount;
            }
            else
            {
                MyPageControl1.Visible = false;
            }
        }

        protected void dataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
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

            // On other paths the rows get only hover styling. When this branch runs, the
            // second-to-last cell must contain the hidden fields and the select, or the casts and
            // int.Parse fail.
            if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx"))
            {
                if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
                {
                    HtmlInputHidden hidSClassID = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");
                    HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");

                    // For example, a hidSClassID of "1" removes option index 1 and disables the
                    // last cell's link with a tooltip. A value of "4" selects the option matching
                    // hidMenuType through setDdlByValue.
                    if (int.Parse(hidSClassID.Value) < 3)//还不是合作店，连套餐类型都没有
                    {
                        selMenuType.Items.RemoveAt(1);
                        HyperLink hyperLink = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                        hyperLink.NavigateUrl = "javascript:void(0);";
                        hyperLink.Enabled = false;
                        hyperLink.ToolTip = "请加入味享汇合作店！";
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
