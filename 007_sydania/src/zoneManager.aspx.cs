/*
 * Maintains zones under a province, city and region chosen from three cascading dropdowns. Func is
 * the single rebind point; its sign string picks which of the city list, region list and grid to
 * reload, each from the current dropdown selections. The dropdown handlers first clear the grid
 * and count and then rebind the lower levels, and any exception there hides the grid and disables
 * saving. Saving needs all three levels and a short name; row edit, update, delete and paging go
 * through the Regional proxy RL before the grid is rebound.
 */
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;

public partial class adminweb_zoneManager : System.Web.UI.Page
{
    private Regional RL = new Regional(); //定义BLL代理类
    private sydania.BLL.admin.AdminUser au = new sydania.BLL.admin.AdminUser(); //定义BLL代理类


    //web.config中的项
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }




    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            this.ExecuteLoad();
        }
    }


    private void ExecuteLoad()
    {
        //省份：
        this.ProvDropDL.DataSource = RL.ProvinceSelect(0);
        this.ProvDropDL.DataTextField = "name";
        this.ProvDropDL.DataValueField = "id";
        this.ProvDropDL.DataBind();
        // Each list starts with a "0" placeholder, and "0" is the value every handler and
        // BTSave_Click read as nothing chosen.
        this.ProvDropDL.Items.Insert(0, new ListItem("省份", "0"));

        //城市：
        this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));

        //地区：
        this.RegionDropDL.Items.Insert(0, new ListItem("地区", "0"));

        //生成GridView：
        this.Func("c");

        



    }

    /// <summary>
    /// Letters are tested independently and run in the order a, b, c whatever their order in Sign:
    /// "a" reloads cities, "b" reloads regions and "c" reloads the grid. For example, "ac" rebinds
    /// the cities for the chosen province and then loads the grid using the current city and region
    /// values.
    /// </summary>
    private void Func(string Sign)
    {
        //城市DropDownList
        if (Sign.IndexOf("a") != (-1))
        {
            this.CityDropDLBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()));
        }
        //地区DropDownList
        if (Sign.IndexOf("b") != (-1))
        {
            this.RegionDropDLBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()), int.Parse(this.CityDropDL.SelectedItem.Value.ToString()));
        }
        //GridView
        if (Sign.IndexOf("c") != (-1))
        {
            this.GridViewBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()), int.Parse(this.CityDropDL.SelectedItem.Value.ToString()), int.Parse(this.RegionDropDL.SelectedItem.Value.ToString()));
        }
    }
    private void CityDropDLBind(int ProvinceID)
    {
        this.CityDropDL.DataSource = RL.CitySelect(ProvinceID);
        this.CityDropDL.DataTextField = "Cityname";
        this.CityDropDL.DataValueField = "CityId";
        this.CityDropDL.DataBind();
        // The placeholder goes back at index 0 after each bind, because DataBind replaces the
        // items.
        this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));
        
    }

    private void RegionDropDLBind(int ProvinceID, int CityID)
    {
        this.RegionDropDL.DataSource = RL.RegionSelect(ProvinceID, CityID);
        this.RegionDropDL.DataTextField = "RegionName";
        this.RegionDropDL.DataValueField = "RegionId";
        this.RegionDropDL.DataBind();
        this.RegionDropDL.Items.Insert(0, new ListItem("地区", "0"));
    }
    private void GridViewBind(int ProvinceID, int CityID, int RegionId)
    {
        IList<Zone> myIList = new List<Zone>();
        myIList = this.RL.ZoneSelect(ProvinceID, CityID, RegionId);
        // With an empty result nothing is bound, so the grid and Label1 keep their earlier
        // content; the dropdown handlers clear both beforehand, so an empty selection shows no
        // rows and a count of 0.
        if (myIList.Count > 0)
        {
        this.GridView1.DataSource = myIList;
        this.GridView1.DataBind();
        this.Label1.Text = "片区数目为：" + myIList.Count.ToString();
    }

    }

    //省份筛选省份下拉码表变化事件:
    protected void ProvDropDL_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.Label1.Text = "片区数目为：0";
        this.GridView1.DataSource = null;
        this.GridView1.DataBind();

        // Saving is re-enabled here because an earlier failed change may have disabled it in the
        // catch below.
        this.BTSave.Enabled = true;
        try
        {
            // The region list depends on the city, which is about to change, so it is reset to
            // only the placeholder.
            this.RegionDropDL.Items.Clear();
            this.RegionDropDL.Items.Insert(0, new ListItem("地区", "0"));

            // Choosing the province placeholder also empties the city list; a real province
            // reloads the cities and then the grid.
            if (this.ProvDropDL.SelectedItem.Value.ToString() == "0")
            {
                this.CityDropDL.Items.Clear();
                this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));

                this.Func("c");
            }
            else
            {
                this.Func("ac");
            }         
        }       
        catch
        {
            // Any failure while rebinding lands here: the grid is hidden, and saving stays blocked
            // until a later province or city change re-enables the button.
            this.Label1.Text = "没有对应的片区信息！";
            this.GridView1.Visible = false;
            this.BTSave.Enabled = false;
            return;
        }
        finally
        {
            // The finally block clears Label2 even when the catch returns.
            this.Label2.Text = string.Empty;
        }
       
    }


    //城市下拉码表变化事件:
    protected void CityDropDL_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.Label1.Text = "片区数目为：0";
        this.GridView1.DataSource = null;
        this.GridView1.DataBind();


        this.BTSave.Enabled = true;
        try
        {
            if (this.CityDropDL.SelectedItem.Value.ToString() == "0")
            {
                this.RegionDropDL.Items.Clear();
                this.RegionDropDL.Items.Insert(0, new ListItem("地区", "0"));
                this.Func("c");
            }
            else
            {
                // A real city reloads its regions and then the grid; the province and city lists
                // are left as they are.
                this.Func("bc");
            } 
         
        }
        catch
        {
            this.Label1.Text = "没有对应的片区信息！";
            this.GridView1.Visible = false;
            this.BTSave.Enabled = false;
            return;
        }
        finally
        {
            this.Label2.Text = string.Empty;

            // Runs in finally, after success or failure: b becomes 1 as soon as an item with value
            // "0" is found, and the placeholder is reinserted at the top only when none exists.
            int b = 0;
            for (int i = 0; i <= this.CityDropDL.Items.Count - 1; i++)
            {
                if (this.CityDropDL.Items[i].Value == "0")
                {
                    b = b + 1;
                    break;
                }
            }
            if (b == 0)
            {
                this.CityDropDL.Items.Insert(0, new ListItem("城市", "0"));
            }

        }

    }

    //地区下拉码表变化事件:
    protected void RegionDropDL_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.Label1.Text = "片区数目为：0";
        this.GridView1.DataSource = null;
        this.GridView1.DataBind();

        this.Label2.Text = string.Empty;
        this.Func("c");

        int a = 0;
        for (int i = 0; i <= this.RegionDropDL.Items.Count - 1; i++)
        {
            if (this.RegionDropDL.Items[i].Value == "0")
            {
                a = a + 1;
                break;
            }
        }
        // As with the city list, the region placeholder is restored only when no item with value
        // "0" remains.
        if (a == 0)
        {
            this.RegionDropDL.Items.Insert(0, new ListItem("地区", "0"));
        }
    }


    //保存按钮
    protected void BTSave_Click(object sender, EventArgs e)
    {
        //选择省份项目
        if (this.ProvDropDL.SelectedItem.Value.ToString()=="0"||this.CityDropDL.SelectedItem.Value.ToString()=="0"||this.RegionDropDL.SelectedItem.Value.ToString()=="0")
        {
            // All three levels must be real choices before a zone can be added.
            this.Label2.Text = "必须选择具体的省份、城市和地区！";
        }
        //片区名称为空
        else if(Global .IsNullorEmpty (this.TextName.Text.Trim().ToString()))
        {
            this.Label2.Text = "片区名称不能为空！";
            this.TextName.Focus();
        }
        else if (this.TextName.Text.Trim().Length > 6)
        {
            // The limit counts characters of the trimmed name: a 7-character name is rejected and
            // a 6-character one passes.
            this.Label2.Text = "片区名称限制在6个字以内！";
            this.TextName.Focus();
        }
        else
        {
            this.Label2.Text =string.Empty ;

            //明细数据赋值：
            Zone z = new Zone();
            z.ZoneName =this.TextName .Text.ToString ();
            z.ProvinceID =int.Parse (this.ProvDropDL.SelectedItem.Value.ToString());
            z.CityID =int.Parse (this.CityDropDL.SelectedItem.Value.ToString());
            z.RegionId =int.Parse(this.RegionDropDL.SelectedItem.Value.ToString());

            //insert：
            int result= RL.ZoneAdd(z);

            // A result of -1 from ZoneAdd means the zone name already exists; the grid is rebound
            // either way.
            if (result ==-1)
                Global.AlertMessage("片区名称已存在！");

            //重新绑定：
            this.Func("c");
        }

        


    }

    //翻页
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.Label2.Text= string.Empty;

        this.GridView1.PageIndex = e.NewPageIndex;
        //重新绑定：
        this.Func("c");
    }


    //取消编辑
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        this.Label2.Text = string.Empty;

        this.GridView1.EditIndex = -1;
        //重新绑定：
        this.Func("c");
    }



    //删除一行
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        this.Label2.Text = string.Empty;

        string zoneID = this.GridView1.DataKeys[e.RowIndex].Value.ToString();
        Zone z = new  Zone ();
        z.ZoneId= int.Parse(zoneID);

        //delete：
        int result = RL.ZoneDelete(z);

        //重新绑定：
        this.Func("c");
        // Redirect issues a fresh GET of the page, so after a delete all dropdowns return to their
        // placeholders and the first-load binding runs again.
        Response.Redirect("~/Building/zoneManager.aspx");//刷新页面
    }



    //编辑
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        this.Label2.Text = string.Empty;

        this.GridView1.EditIndex = e.NewEditIndex;
        //重新绑定：
        this.Func("c");
    }


    //更新
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        this.Label2.Text = string.Empty;

        //数据KEY：
        string zoneID = this.GridView1.DataKeys[e.RowIndex].Value.ToString();
        Zone z = new Zone();
        // Only the id and the trimmed name from column 1's edit TextBox are set; ZoneUpdate
        // receives no province, city or region.
        z.ZoneId = int.Parse(zoneID);

        //为片区名称赋值:
        z.ZoneName = ((TextBox)this.GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text.ToString().Trim();



        //update:
       int result =  RL.ZoneUpdate(z);

        this.GridView1.EditIndex = -1;
        //重新绑定：
        this.Func("c");
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate))
        {
            // Column 9 must hold the delete LinkButton; rows in edit mode are skipped, and
            // cancelling the confirm stops the postback, so RowDeleting runs only after the user
            // agrees.
            LinkButton lb = (LinkButton)e.Row.Cells[9].Controls[0];
            lb.Attributes.Add("onclick", "javascript:return confirm('你确认要删除：\"" + e.Row.Cells[1].Text + "\"吗?')");
        }
    }
}
