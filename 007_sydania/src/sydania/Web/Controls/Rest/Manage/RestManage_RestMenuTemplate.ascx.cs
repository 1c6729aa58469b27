/*
 * Lists the current user's restaurants in a paged DataGrid, optionally filtered by a URL-decoded
 * restName from the query string. Page_Load reads pageNo (default 1) and that name on every
 * request and rebinds, so the grid is rebuilt on postbacks too. ItemCreated adds a delete
 * confirmation to the last-column LinkButton of each data row. ItemDataBound sets hover classes
 * and, only on the RestManage_RestMenuTemplate.aspx page, limits each row's menu-type select
 * according to a hidden class id.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Utility;
using Ajax;
using AjaxPro;
using sydania.BLL.Shop;
using sydania.Model;

namespace sydania.Web.Controls.Rest.Manage
{
public partial class RestManage_RestMenuTemplate : System.Web.UI.UserControl
{
	 private sydaniaUser du = new sydaniaUser();
	 private SydaniaClass dc = new SydaniaClass();

    string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}"; 
    string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";

    private int pageNo = 1;
    public int PageNo {
        get { return pageNo; }
        set { pageNo = value; }
    }

    private string restName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
		du.checkLogin();
        pageNo = Global.RequestInt("pageNo",1);

        restName = Global.RequestUrlDecode("restName");
        dataGridDatabind();
    }

    #region 删除警告
    /// <summary>
    /// 用来在删除数据时，加入js警告
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
    {
        // Header, footer and pager rows have a negative ItemIndex, so only data rows get the
        // confirmation. The cast below assumes the last column's first control is a LinkButton.
        if (e.Item.ItemIndex < 0)
            return;
        LinkButton ibDel = (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
        ibDel.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
    }
    #endregion
    
    #region 索引数据表格
    /// <summary>
    /// 索引表格数据
    /// </summary>
    private void dataGridDatabind()
    {
        sydania.BLL.Rest menuBLL = new sydania.BLL.Rest();
        RestInfo info = new RestInfo();
        // The query uses RestId 0 with the current user's id; the name filter is set only when
        // restName is not blank.
        info.RestId = 0;
        info.UserId = du.getUserID();
        if (restName.Trim().Length > 0)
            info.Name = restName;

        // The page index goes to the pager before the query, which reads it back through
        // CurrentPageIndex.
        MyPageControl1.CurrentPageIndex = pageNo;

        DataTableData dtd = menuBLL.GetDataTableData(info, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);

        dataGrid.DataSource = dtd.Data;
        dataGrid.DataBind();

        //当返回数据的记录数等于0，则分页按钮不可见
        if (dtd.RecordCount > 0)
        {
            // TotalRecord is set only when rows exist, so the pager receives a count only in that
            // case.
            MyPageControl1.TotalRecord = dtd.RecordCount;
        }
        else
        {
            MyPageControl1.Visible = false;
        }
    } 
    #endregion

    /// <summary>
    /// 点击行变颜色
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void dataGrid_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
    {
        // Items and alternating items share the hover class but restore their own stripe class on
        // mouseout.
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


        // The menu-type changes apply only when the request path contains this page name.
        if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx"))
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The second-to-last cell holds the hidden class id and the select, and the last
                // cell holds the link.
                HtmlInputHidden hidSClassID = ((HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID"));
                HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");
                // A class id below 3, such as "2", removes the select's second option and gives
                // the row a disabled link with a tooltip. int.Parse throws if the hidden value is
                // not numeric.
                if (int.Parse(hidSClassID.Value) < 3)
                {
                    selMenuType.Items.RemoveAt(1);
                    HyperLink lkb = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                    lkb.NavigateUrl = "javascript:void(0);";
                    lkb.Enabled = false;
                    lkb.ToolTip = "请加入示例联盟合作店！";
                }
                else
                {
                    HtmlInputHidden hidMenuType =(HtmlInputHidden) ((HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidMenuType"));
                    // Rows with a class id of 3 or more preselect the stored menu type from
                    // hidMenuType.
                    dc.setDdlByValue(selMenuType, hidMenuType.Value);
                }

            }
        }
    }
}
}
