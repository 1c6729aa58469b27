/*
 * Maintains the city list of one province. The province dropdown is filled once on first load,
 * with a leading "0" placeholder, and selects which cities GridView1 shows. Each grid event and
 * the save button first change state (page index, edit index, or an insert, update or delete
 * through the Regional proxy RL). They then rebind through GridViewBind1, which re-reads the
 * current province, so the grid follows the dropdown. Label2 holds validation messages and is
 * cleared by each action.
 */
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;

public partial class adminweb_CityManager : System.Web.UI.Page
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
        this.ProvDropDL.DataSource = RL.ProvinceSelect(0);
        this.ProvDropDL.DataTextField = "name";
        this.ProvDropDL.DataValueField = "id";
        this.ProvDropDL.DataBind();
        // The placeholder is inserted after DataBind so that binding does not replace it; its
        // value "0" is what BTSave_Click treats as no province chosen.
        this.ProvDropDL.Items.Insert(0, new ListItem("省份", "0"));

        //生成GridView：
        this.GridViewBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()));
    }
    //数据绑定
    #region 数据绑定
    private void GridViewBind(int ProvinceID)
    {
        IList<City> myIList = new List<City>();
        myIList = this.RL.CitySelect(ProvinceID);
        this.GridView1.DataSource = myIList;
        this.GridView1.DataBind();
        // The count comes from the full list, not from the current grid page, so with paging it
        // reports every city of the province.
        this.Label1.Text = "城市数目为：" + myIList.Count.ToString();
    }

    //Delete，Cancel，PageIndexChanging，Add，DropDownList.SelectedIndexChanged事件调用绑定方法
    private void GridViewBind1()
    {
        this.GridViewBind(int.Parse(this.ProvDropDL.SelectedItem.Value.ToString()));
    }    
    #endregion

    //省份筛选省份下拉码表变化事件:
    protected void ProvDropDL_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.GridViewBind1();
        this.Label2.Text = string.Empty;
    }



    //保存按钮
    protected void BTSave_Click(object sender, EventArgs e)
    {
        //选择省份项目
        if (this.ProvDropDL.SelectedItem.Value.ToString() == "0")
        {
            this.Label2.Text = "请选择具体省份！";
        }

        //城市名称为空
        else if (Global.IsNullorEmpty(this.TextName.Text.Trim().ToString()))
        {
            this.Label2.Text = "城市名称不能为空！";
        }
       
        else
        {
            this.Label2.Text = string.Empty;

            //明细数据赋值：
            City c = new City();
            c.Cityname = this.TextName.Text.ToString();
            c.ProvinceID = int.Parse(this.ProvDropDL.SelectedItem.Value.ToString());

            //insert：
            int result = RL.CityAdd(c);
            // A result of -1 from CityAdd means the name already exists; the grid is rebound in
            // every case, so a successful insert appears at once.
            if (result ==-1)
                Global.AlertMessage("城市名称已存在！");

            //重新绑定：
            this.GridViewBind1();

        }                
    }
    #region GridView事件

    //翻页
    protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        this.Label2.Text= string.Empty;

        // Setting PageIndex alone does not redraw the rows; the rebind that follows applies it to
        // freshly loaded data.
        this.GridView1.PageIndex = e.NewPageIndex;
        //重新绑定：
        this.GridViewBind1();
    }


    //取消编辑
    protected void GridView1_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        this.Label2.Text = string.Empty;

        // -1 leaves edit mode, and rebinding renders the row read-only again.
        this.GridView1.EditIndex = -1;
        //重新绑定：
        this.GridViewBind1();
    }



    //删除一行
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        this.Label2.Text = string.Empty;

        // DataKeys is indexed by the row's position on the current page, and its value is parsed
        // here as the city id.
        string cityID = this.GridView1.DataKeys[e.RowIndex].Value.ToString();
        City c = new City();
        c.CityId= int.Parse(cityID);
        //delete：
        int result = RL.CityDelete(c);

        //重新绑定：
        this.GridViewBind1();
    }



    //编辑
    protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
    {
        this.Label2.Text = string.Empty;

        this.GridView1.EditIndex = e.NewEditIndex;
        //重新绑定：
        this.GridViewBind1();
    }


    //更新
    protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        this.Label2.Text = string.Empty;

        //数据KEY：
        string cityID = this.GridView1.DataKeys[e.RowIndex].Value.ToString();
        City c = new City();
        c.CityId= int.Parse(cityID);

        //为城市名称赋值:
        c.Cityname = ((TextBox)this.GridView1.Rows[e.RowIndex].Cells[1].Controls[0]).Text.ToString().Trim();



        //update:
        int result = RL.CityUpdate(c);

        // Edit mode is left before rebinding, whatever CityUpdate returned.
        this.GridView1.EditIndex = -1;
        //重新绑定：
        this.GridViewBind1();
    }


    #endregion

    //删除行提示
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        // Only plain and alternating data rows get the prompt; rows in edit mode carry the Edit
        // state flag and so are skipped.
        if (e.Row.RowType == DataControlRowType.DataRow && (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate))
            {
            LinkButton lb = (LinkButton)e.Row.Cells[5].Controls[0];
            // Column 5 must hold the delete LinkButton; returning false from confirm cancels its
            // postback, so RowDeleting runs only after the user agrees. The city name in the
            // prompt comes from column 1's cell text.
            lb.Attributes.Add("onclick", "javascript:return confirm('你确认要删除：\"" + e.Row.Cells[1].Text + "\"吗?')");
            }
        }

}
