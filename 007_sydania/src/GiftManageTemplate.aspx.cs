/*
 * Lists records from Rest.GetDataTableData for du's user id, limited to class ids 1, 2 and 3 and
 * optionally filtered by a restName request value, one page at a time in dataGrid through
 * MyPageControl1. Page_Load calls du.checkLogin(), reads pageNo and restName, and rebinds on every
 * request, postbacks included. The item events add a delete confirmation and row hover classes.
 * When the request path contains RestManage_RestMenuTemplate.aspx, they also adjust each row's
 * menu-type select and link according to its hidden class id.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;

public partial class Rest_Gift_GiftManageTemplate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    sydaniaUser du = new sydaniaUser();
    SydaniaClass dc = new SydaniaClass();

    /// <summary>
    /// These are format strings that take a rest id; with id 5 the first one yields
    /// /Rest/Manage/RestMenuManage.aspx?restId=5.
    /// </summary>
    string manageUrl0 = "/Rest/Manage/RestMenuManage.aspx?restId={0}";
    string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";
    /// <summary>
    /// The default is 1, and Page_Load overwrites it from the pageNo request value.
    /// </summary>
    private int pageNo = 1;
    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }
    string restName = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        pageNo = Global.RequestInt("pageNo", 1);
        restName = Global.RequestUrlDecode("restName");


        // Binding also runs on postbacks, so the grid always reflects the current request values.
        dataGridDatabind();
    }
    protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
    {
        // ItemIndex is -1 for header, footer and pager items, so only data rows get the
        // confirmation.
        if (e.Item.ItemIndex >= 0)
        {
            int n = ((DataGrid)sender).Columns.Count;
            // The last column's first control is cast to LinkButton, so that column has to hold
            // the delete button.
            LinkButton dtlLifeBtn = (LinkButton)e.Item.Cells[n - 1].Controls[0];
            // When the user declines the confirm, returning false from onclick cancels the
            // postback.
            dtlLifeBtn.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
            
        }
    }
    private void dataGridDatabind()
    {
        Rest ba = new Rest();
        RestInfo bInfo = new RestInfo();
        bInfo.RestId = 0;
        bInfo.UserId = du.getUserID();
        bInfo.ClassIDsIn = "1,2,3";
        // A name that is empty or only whitespace leaves Name unset.
        if (restName.Trim().Length > 0) bInfo.Name = restName;
        MyPageControl1.CurrentPageIndex = pageNo;
        DataTableData d = ba.GetDataTableData(bInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        dataGrid.DataSource = d.Data;
        dataGrid.DataBind();
        if (d.RecordCount > 0)
        {
            MyPageControl1.TotalRecord = d.RecordCount;
        }
        else
        {
            // With no records the pager is hidden and receives no total.
            MyPageControl1.Visible = false;
        }

    }



    protected void dataGrid_ItemDataBound(Object sender, DataGridItemEventArgs e)
    {
        // Item and AlternatingItem get different restore classes, so mouseout returns each row to
        // its own stripe style.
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
        if (Request.Path.Contains("RestManage_RestMenuTemplate.aspx")) //是否是菜单列表模板
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //修改权限

                HtmlInputHidden hidSClassID = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");
                // Both hidden fields and the select are in the second-to-last cell; the link is in
                // the last cell.
                HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");
                //菜单 　普通商家　　　
                if (int.Parse(hidSClassID.Value) < 3)
                {
                    // Rows whose hidden class id is below 3 (for example 1 or 2) lose the select's
                    // second option and get a disabled link with a tooltip; rows with 3 or more
                    // instead have the select preset from hidMenuType.
                    selMenuType.Items.RemoveAt(1);
                    HyperLink hl = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                    hl.NavigateUrl = "javascript:void(0);";
                    hl.Enabled = false;
                    hl.ToolTip="请加入豆丁联盟合作店！";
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
