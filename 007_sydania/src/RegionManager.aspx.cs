/*
 * Maintains the regions (districts) under a city. A province dropdown drives the city dropdown.
 * The grid lists regions for the current pair of selections, and add, edit, delete and paging call
 * Regional and then rebind. GridViewBind1 reads both dropdowns each time, so the grid always
 * follows the current filter. The value "0" in either dropdown is the placeholder item and is
 * passed to RegionSelect unchanged.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using sydania.Model;
using sydania.BLL.admin;
using sydania.Utility;
using sydania.BLL;

public partial class adminweb_RegionManager : System.Web.UI.Page
{
    private Regional RL = new Regional();

    private AdminUser au = new AdminUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ExecuteLoad();
        }
    }

    private void ExecuteLoad()
    {
        this.ProvDropDL.DataSource = RL.ProvinceSelect(0);
        this.ProvDropDL.DataTextField = "name";
        this.ProvDropDL.DataValueField = "id";
        this.ProvDropDL.DataBind();
        // Placeholders are inserted after DataBind so they sit at index 0 and are selected by
        // default. The first grid bind therefore calls RegionSelect(0, 0).
        this.ProvDropDL.Items.Insert(0, new ListItem("省份", "0"));
        this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));

        GridViewBind1();
    }

    private void CityDropDLBind(int ProvinceID)
    {
        this.CityDropDL.DataSource = RL.CitySelect(ProvinceID);
        // City rows use different column names (Cityname, CityId) from the province table.
        this.CityDropDL.DataTextField = "Cityname";
        this.CityDropDL.DataValueField = "CityId";
        this.CityDropDL.DataBind();

    }

    private void GridViewBind(int ProvinceID, int CityID)
    {
        IList<sydania.Model.Region> mylist = new List<sydania.Model.Region>();
        mylist = RL.RegionSelect(ProvinceID, CityID);
        this.GridView1.DataSource = mylist;
        this.GridView1.DataBind();
        // The label shows how many regions matched, not how many rows are on the current grid
        // page.
        Label1.Text = "地区数目为：" + mylist.Count.ToString();
    }

    private void GridViewBind1()
    {
        GridViewBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()), int.Parse(this.CityDropDL.SelectedItem.Value.ToString()));
    }

    protected void ProvDropDL_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (this.ProvDropDL.SelectedValue == "0")
        {
            // Choosing the province placeholder empties the city list down to its own placeholder.
            this.CityDropDL.Items.Clear();
            this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));
        }
        else
        {
            CityDropDLBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()));
        }
        // Checks whether the city list already has a "0" item. For example, after choosing
        // province 0 the placeholder is there, so n is 1 and no second copy is added. After
        // binding a real province there is usually none, so one is inserted at index 0.
        int n = 0;
        for (int i = 0; i <= this.CityDropDL.Items.Count - 1; i++)
        {
            if (this.CityDropDL.Items[i].Value == "0")
            {
                n++;
                break;
            }
        }
        if (n == 0)
        {
            this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));
        }

        GridViewBind1();
        Label2.Text = string.Empty;
    }

    protected void CityDropDL_SelectedIndexChanged(object sender, EventArgs e)
    {
        GridViewBind1();
        Label2.Text = string.Empty;
    }

    protected void BTSave_Click(object sender, EventArgs e)
    {
        // A region can only be added under a specific province and city, never under a
        // placeholder.
        if (this.ProvDropDL.SelectedItem.Value.ToString() == "0" || this.CityDropDL.SelectedItem.Value.ToString() == "0")
        {
            this.Label2.Text = "必须选择具体的省份和城市！";
        }
        else if (Global.IsNullorEmpty(this.TextName.Text.Trim().ToString()))
        {
            this.Label2.Text = "地区名称不能为空！";
        }
        else
        {
            this.Label2.Text = string.Empty;
            sydania.Model.Region CMmyitem = new sydania.Model.Region();
            CMmyitem.RegionName = TextName.Text.ToString();
            CMmyitem.ProvinceID = int.Parse(this.ProvDropDL.SelectedItem.Value.ToString());
            CMmyitem.CityID = int.Parse(this.CityDropDL.SelectedItem.Value.ToString());
            // A result of -1 means the name already exists. The grid is rebound whatever the
            // result.
            int n = RL.RegionAdd(CMmyitem);
            if (n == -1)
                Global.AlertMessage("地区名称已存在！");

            GridViewBind1();
        }
    }

    protected void GridView1_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        Label2.Text = string.Empty;
        // The new page index is set before rebinding so the grid renders that page.
        this.GridView1.PageIndex = e.NewPageIndex;
        GridViewBind1();
    }

    protected void GridView1_RowCancelingEdit(Object sender, GridViewCancelEditEventArgs e)
    {
        Label2.Text = string.Empty;
        // An EditIndex of -1 leaves edit mode.
        this.GridView1.EditIndex = -1;
        GridViewBind1();
    }

    protected void GridView1_RowDeleting(Object sender, GridViewDeleteEventArgs e)
    {
        Label2.Text = string.Empty;
        // DataKeys gives the row's key value, which is parsed as the region id.
        String id = GridView1.DataKeys[e.RowIndex].Value.ToString();
        sydania.Model.Region myitem = new sydania.Model.Region();
        myitem.RegionId = int.Parse(id);
        int n = RL.RegionDelete(myitem);
        GridViewBind1();
    }

    protected void GridView1_RowEditing(Object sender, GridViewEditEventArgs e)
    {
        Label2.Text = string.Empty;
        this.GridView1.EditIndex = e.NewEditIndex;
        GridViewBind1();
    }

    protected void GridView1_RowUpdating(Object sender, GridViewUpdateEventArgs e)
    {
        Label2.Text = string.Empty;
        string id = GridView1.DataKeys[e.RowIndex].Value.ToString();
        sydania.Model.Region myitem = new sydania.Model.Region();
        myitem.RegionId = int.Parse(id);
        // In edit mode, cell 1 holds a TextBox as its first control. Only the trimmed name is
        // updated, and province and city stay as they were.
        myitem.RegionName = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text.ToString().Trim();
        int n = RL.RegionUpdate(myitem);
        GridView1.EditIndex = -1;
        GridViewBind1();
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows in edit mode have the Edit flag combined into RowState, so they fail these
            // equality checks and get no confirm handler.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                LinkButton ButtonDel = (LinkButton)e.Row.Cells[7].Controls[0];
                // Cell 7's first control is the delete link. If the confirm dialog returns false,
                // the postback is cancelled. Cell 1's text names the region in the prompt.
                ButtonDel.Attributes.Add("onclick", "javascript:return confirm('你确认要删除：\"" + e.Row.Cells[1].Text + "\"吗?')");
            }
        }
    }
}
