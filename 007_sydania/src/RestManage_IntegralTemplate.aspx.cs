/*
 * Lists the logged-in user's restaurants of classes 1, 2 and 3 in a paged grid, optionally
 * filtered by a name taken from the query string. Page_Load reads pageNo and restName and then
 * binds the grid. The grid's ItemCreated handler adds a delete confirmation, and ItemDataBound
 * adds row hover styles. When the request path contains RestManage_RestMenuTemplate.aspx,
 * ItemDataBound also adjusts each row's menu-type dropdown and manage link according to the
 * restaurant's class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public partial class Rest_Manage_RestManage_IntegralTemplate : System.Web.UI.Page
{
    sydania.BLL.sydaniaUser du = new sydania.BLL.sydaniaUser();
    sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();
    private string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}";
    private string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";
    private int pageNo = 1;
    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }
    private string restName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        // The 1 is the fallback passed to RequestInt. pageNo must be set before dataGridDatabind,
        // which copies it into the pager.
        pageNo = sydania.Utility.Global.RequestInt("pageNo", 1);
        restName = sydania.Utility.Global.RequestUrlDecode("restName");
        dataGridDatabind();
      
    }
    protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
    {
        // Header and footer items have ItemIndex -1, so only data rows are touched. The delete
        // LinkButton is taken to be the first control of the grid's last column.
        if (e.Item.ItemIndex >= 0)
        {
            LinkButton LnkDelete = (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
            // The prompt asks the user to confirm deleting the record, and returning false cancels
            // the postback.
            LnkDelete.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");

        }
    }
    private void dataGridDatabind()
    {
        sydania.BLL.Rest rest = new sydania.BLL.Rest();
        sydania.Model.RestInfo restInfo = new sydania.Model.RestInfo();
        restInfo.RestId = 0;
        restInfo.UserId = du.getUserID();
        restInfo.ClassIDsIn = "1,2,3";//积分版种类有这些
        // The name filter is set only when restName is non-blank after trimming; a whitespace-only
        // value leaves Name unset.
        if (restName.Trim().Length > 0) restInfo.Name = restName;
        MyPageControl1.CurrentPageIndex = pageNo;
        sydania.Model.DataTableData dataTableData = rest.GetDataTableData(restInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        dataGrid.DataSource = dataTableData.Data;
        dataGrid.DataBind();
        // With no records, the pager is hidden instead of being given a zero total.
        if (dataTableData.RecordCount > 0)
        {
            MyPageControl1.TotalRecord = dataTableData.RecordCount;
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
        // Menu-type handling runs only under that path, so rows elsewhere get just the hover
        // classes.
        if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx"))
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                HtmlInputHidden hidSClassID = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");//查找饭店的主营类别编号
                HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");

                // hidSClassID must parse as an integer, or int.Parse throws. A class below 3, such
                // as 2, loses dropdown option index 1 (the set-meal option) and gets a disabled
                // manage link with a tooltip. Class 3 or above has the dropdown preselected from
                // hidMenuType.
                if (int.Parse(hidSClassID.Value) < 3)
                {
                    selMenuType.Items.RemoveAt(1);//移除选项：供应套餐
                    HyperLink hlManage = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                    hlManage.NavigateUrl = "javascript:void(0);";
                    hlManage.Enabled = false;
                    hlManage.ToolTip = "请加入Tastely联盟合作店！";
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
