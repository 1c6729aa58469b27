/*
 * Lists the logged-in user's restaurants in classes 1, 2 and 3 in a paged DataGrid, optionally
 * filtered by the URL-decoded restName query value. Page_Load rebinds on every request, postbacks
 * included, and uses pageNo to choose the page. ItemCreated attaches a delete confirmation to the
 * last-column link of each data row. ItemDataBound adds hover styling and, only under one menu
 * template path, adjusts each row's menu-type controls from its class id.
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
using System.Data.SqlClient;
using Ajax;

public partial class Rest_RestManage_IntegralInfoTemplate : System.Web.UI.Page
{
    sydaniaUser du = new sydaniaUser();
    SydaniaClass dc = new SydaniaClass();

    private string manageUrl0= "/Rest/Manage/RestMenuManage.aspx?restId={0}";
    private string manageUrl1 = "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}";

    private int pageNo = 1;

    /// <summary>
    /// 当前页
    /// </summary>
    public int PageNo
    {
        set { pageNo = value; }
        get { return pageNo; }
    }

    private string restName = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        du.checkLogin();
        pageNo = Global.RequestInt("pageNo", 1);
        restName = Global.RequestUrlDecode("restName");
        dataGridDatabind();
    }

    protected void dataGrid_ItemCreated(object sender, DataGridItemEventArgs e)
    {
        // Header and footer items have ItemIndex -1, so only data rows get the confirmation;
        // cancelling it returns false and stops the postback.
        if (e.Item.ItemIndex >= 0)
        {
            // The grid's last column must hold a LinkButton as its first control.
            LinkButton lbDel = (LinkButton)e.Item.Cells[((DataGrid)sender).Columns.Count - 1].Controls[0];
            lbDel.Attributes.Add("onclick", "if(!confirm('确定要删除该记录的数据吗？')) return false;");
        }
    }

    private void dataGridDatabind()
    {
        Rest rest = new Rest();
        RestInfo restInfo = new RestInfo();
        restInfo.RestId = 0;
        restInfo.UserId = du.getUserID();
        restInfo.ClassIDsIn = "1,2,3";
        // A blank or whitespace-only name leaves the name filter unset.
        if (restName.Trim().Length > 0) restInfo.Name = restName;
        MyPageControl1.CurrentPageIndex = pageNo;
        DataTableData dtd = rest.GetDataTableData(restInfo, MyPageControl1.PageSize, MyPageControl1.CurrentPageIndex);
        dataGrid.DataSource = dtd.Data;
        dataGrid.DataBind();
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
        // Normal rows go back to dataGridTr1 on mouse out and alternating rows go back to
        // dataGridTr2, so the striping survives the hover.
        if (e.Item.ItemType == ListItemType.Item)
        {
            //当鼠标指针经过时保存源背景色，并赋给一新的背景色   
            e.Item.Attributes.Add("onmouseover", "this.className='dataGridOver'");
            //当鼠标指针离开时把原背景色赋回   
            e.Item.Attributes.Add("onmouseout", "this.className='dataGridTr1'");
        }
        else if (e.Item.ItemType == ListItemType.AlternatingItem) //如果是复合行   
        {
            //当鼠标指针经过时保存源背景色，并赋给一新的背景色   
            e.Item.Attributes.Add("onmouseover", "this.className='dataGridOver'");
            //当鼠标指针离开时把原背景色赋回   
            e.Item.Attributes.Add("onmouseout", "this.className='dataGridTr2'");
        }

        //餐馆套餐菜单管理--会员管理，权限判断
        if (!Request.Path.Contains("RestManage_RestMenuTemplate.aspx")) { return; }

        // Reached only when the request path contains RestManage_RestMenuTemplate.aspx. The
        // second-to-last cell must hold hidSClassID, hidMenuType and selMenuType, and the last
        // cell's first control must be a HyperLink.
        if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
        {
            HtmlInputHidden hidSClassID = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidSClassID");
            HtmlSelect selMenuType = (HtmlSelect)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("selMenuType");
            // A class id below 3, e.g. 2, removes the select's second option and disables the
            // row's link with a tooltip; 3 or more selects the option matching hidMenuType through
            // setDdlByValue.
            if (int.Parse(hidSClassID.Value) < 3)
            {
                selMenuType.Items.RemoveAt(1);
                HyperLink hplMenuType = (HyperLink)e.Item.Cells[e.Item.Cells.Count - 1].Controls[0];
                hplMenuType.NavigateUrl = "javascript:void(0);";
                hplMenuType.Enabled = false;
                hplMenuType.ToolTip = "请加入味坊联盟合作店！";
            }
            else
            {
                HtmlInputHidden hidMenuType = (HtmlInputHidden)e.Item.Cells[e.Item.Cells.Count - 2].FindControl("hidMenuType");
                dc.setDdlByValue(selMenuType, hidMenuType.Value);
            }
        }
    }
}
