/*
 * Admin page that lists provinces in GridView1 and lets the user add, rename and delete them.
 * Page_Load checks the user, then binds the list only on the first request. Each later handler
 * changes the grid's state or calls an add, update or delete on RL. It then calls ExecutePageLoad
 * to re-query and rebind, so the grid and the count label show the change.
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
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;
using sydania.BLL;

public partial class adminweb_ProvinceManager : System.Web.UI.Page
{
    private Regional RL = new Regional();

    private AdminUser au = new AdminUser();

    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户权限
        sydaniaUser user = new sydaniaUser();
        // Runs on every request, postbacks included, before any data is loaded.
        user.CheckIshopManager();

        // On postbacks the grid keeps its view state, and each handler rebinds after it changes
        // something.
        if (!IsPostBack)
        {
            ExecutePageLoad();
        }
    }

    /// <summary>
    /// Re-queries RL and binds the result using the grid's current PageIndex and EditIndex.
    /// </summary>
    private void ExecutePageLoad()
    {
        try
        {
            IList<Province> mylist = new List<Province>();
            mylist = RL.ProvinceSelect(0);
            this.GridView1.DataSource = mylist;
            this.GridView1.DataBind();

            // The count covers the whole returned list, not just the rows on the current grid
            // page.
            Label1.Text = "省份数共有：" + mylist.Count.ToString();
        }
        catch (Exception er)
        {
            Response.Write(er.Message);
            Response.End();
        }
    }

    protected void BTSave_Click(object sender, EventArgs e)
    {
        // The name is trimmed first, so input that is only whitespace is rejected here.
        if (Global.IsNullorEmpty(this.TextName.Text.Trim().ToString()))
        {
            this.Label3.Text = "省份名称不能为空！";
        }
        else
        {
            try
            {
                this.Label3.Text = string.Empty;
                sydania.Model.Province CMmyitem = new sydania.Model.Province();
                CMmyitem.Name = this.TextName.Text.Trim().ToString();
                int n = RL.ProvinceAdd(CMmyitem);
                // A result of -1 means the name already exists; the list is reloaded in both
                // cases.
                if (n == -1)
                    Global.AlertMessage("省份名称已存在！");

                ExecutePageLoad();
            }
            catch
            {
                Global.AlertMessage("添加省份失败！");
            }
        }
    }

    protected void GridView1_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        Label3.Text = string.Empty;
        // Setting the index alone does not change the display; the grid must be rebound.
        this.GridView1.PageIndex = e.NewPageIndex;
        ExecutePageLoad();
    }

    protected void GridView1_RowDeleting(Object sender, GridViewDeleteEventArgs e)
    {
        try
        {
            Label3.Text = string.Empty;
            // This relies on the grid's DataKeyNames holding the province Id.
            String id = GridView1.DataKeys[e.RowIndex].Value.ToString();
            sydania.Model.Province myitem = new sydania.Model.Province();
            myitem.Id = int.Parse(id);
            int n = RL.ProvinceDelete(myitem);
            ExecutePageLoad();
        }
        catch
        {
            Global.AlertMessage("删除省份失败！");
        }
    }

    protected void GridView1_RowEditing(Object sender, GridViewEditEventArgs e)
    {
        Label3.Text = string.Empty;
        this.GridView1.EditIndex = e.NewEditIndex;
        ExecutePageLoad();
    }

    protected void GridView1_RowCancelingEdit(Object sender, GridViewCancelEditEventArgs e)
    {
        Label3.Text = string.Empty;
        // An EditIndex of -1 returns every row to display mode.
        this.GridView1.EditIndex = -1;
        ExecutePageLoad();
    }

    protected void GridView1_RowUpdating(Object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            Label3.Text = string.Empty;
            string id = GridView1.DataKeys[e.RowIndex].Value.ToString();
            sydania.Model.Province myitem = new sydania.Model.Province();
            myitem.Id = int.Parse(id);
            myitem.Name = ((TextBox)GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text.ToString().Trim();
            int n = RL.ProvinceUpdate(myitem);
            // Edit mode is left only when the update succeeds; on an exception the row stays
            // editable.
            this.GridView1.EditIndex = -1;
            ExecutePageLoad();
        }
        catch
        {
            Global.AlertMessage("更新省份失败！");
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // The exact comparison skips rows whose RowState carries extra flags, such as
            // Alternate|Edit, so only rows in display mode get the prompt.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                // Cell 3 must hold the delete LinkButton and cell 1 the name shown in the dialog;
                // cancelling returns false, which stops the postback.
                LinkButton ButtonDel = (LinkButton)e.Row.Cells[3].Controls[0];
                ButtonDel.Attributes.Add("onclick", "javascript:return confirm('你确认要删除：\"" + e.Row.Cells[1].Text + "\"吗?')");
            }
        }
    }
}
