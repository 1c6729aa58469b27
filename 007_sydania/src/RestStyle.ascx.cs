/*
 * Applies a restaurant's active stylesheet to the page and lets a logged-in manager of that
 * restaurant pick another from a dropdown. On the first load, loadRestStyle registers the CSS and
 * records its path in restStylePath. ddlRestStyleBind then uses that path to preselect the
 * matching item, so the load step must come first. On postbacks neither step runs and RestID stays
 * 0. RestStyleUpdate is an Ajax method that checks login and manager rights again before saving.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.Utility;
using sydania.BLL;
using sydania.Model;
using Brettle.Web.NeatUpload;
using AjaxPro;

public partial class Controls_Shop_RestStyle : System.Web.UI.UserControl
{
    private SydaniaClass dc = new SydaniaClass();
    private sydaniaUser du = new sydaniaUser();
    public int RestID = 0;
    Rest rest = new Rest();
    RestSimpleInfo restSimpleInfo = new RestSimpleInfo();

    /// <summary>
    /// This is the stylesheet path read from application settings. It is used whenever a restaurant
    /// has no usable style of its own and is the value of the dropdown's first item.
    /// </summary>
    private string RestStyleDefaultPath = Global.GetApp("RestStyleDefaultPath");
    /// <summary>
    /// Written by loadRestStyle and read by ddlRestStyleBind to choose the selected item. It stays
    /// empty if no stylesheet was loaded.
    /// </summary>
    private string restStylePath = "";

    /// <summary>
    /// 页面载入
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Registration runs on every load so the Ajax method stays callable after postbacks.
        Utility.RegisterTypeForAjax(typeof(Controls_Shop_RestStyle));

        if (!this.Page.IsPostBack)
        {
            //通过传来的参数获取餐厅ID
            this.RestID = Global.RequestInt("restID", 0);

            //加载样式
            loadRestStyle();

            // With no restID, or for anonymous visitors, divRestStyle keeps whatever visibility
            // its markup gives it.
            if (this.RestID > 0 && du.IsLogin() > 0)  //登录进来
            {
                if (rest.IsManager(this.RestID, du.getUserID()))  //管理权限 
                {
                    divRestStyle.Visible = true;

                    //绑定样式
                    ddlRestStyleBind();

                    // A change in the dropdown is handled by client script, not by a server
                    // postback.
                    ddlRestStyle.Attributes.Add("onchange", "RestStyle_ddlRestStyle_change()");
                }
                else //无管理权限
                {
                    divRestStyle.Visible = false;
                }
            }
        }
    }

    /// <summary>
    /// 加载样式
    /// </summary>
    public void loadRestStyle()
    {
        // With RestID 0 no stylesheet is registered and restStylePath stays empty.
        if (this.RestID > 0)
        {
            RestStyle blllRestStyle = new RestStyle();
            RestStyleInfo restStyleInfo = new RestStyleInfo();

            // The lookup asks for the State 1 style of this restaurant. GetInfo may return null,
            // which is handled below.
            restStyleInfo.State = 1;
            restStyleInfo.RestID = this.RestID;
            restStyleInfo = blllRestStyle.GetInfo(restStyleInfo);

            // Three cases fall back to the default stylesheet: no record, a null CssPath, or a
            // CssPath that is blank after trimming (for example "  ").
            if (restStyleInfo != null)
            {
                if (restStyleInfo.CssPath != null)
                {
                    if (restStyleInfo.CssPath.Trim().Length > 0)
                    {
                        WebPage.RegCssFileToStr(this.Page, restStyleInfo.CssPath);
                        this.restStylePath = restStyleInfo.CssPath;
                    }
                    else
                    {
                        WebPage.RegCssFileToStr(this.Page, RestStyleDefaultPath);

                        this.restStylePath = RestStyleDefaultPath;
                    }
                }
                else
                {
                    WebPage.RegCssFileToStr(this.Page, RestStyleDefaultPath);
                    restStylePath = RestStyleDefaultPath;
                }
            }
            else
            {
                WebPage.RegCssFileToStr(this.Page, RestStyleDefaultPath);
                restStylePath = RestStyleDefaultPath;
            }

        }
    }

    /// <summary>
    /// 下拉框绑定绑定样式
    /// </summary>
    public void ddlRestStyleBind()
    {
        RestStyle bllRestStyle = new RestStyle();
        RestStyleInfo restStyleInfo = new RestStyleInfo();
        restStyleInfo.State = 1;
        // The filter sets only State 1, not RestID, so the list offers every active style.
        DataTable dt = bllRestStyle.GetTable(restStyleInfo);

        ddlRestStyle.DataSource = dt;
        ddlRestStyle.DataTextField = "name";
        ddlRestStyle.DataValueField = "cssPath";
        ddlRestStyle.DataBind();

        // Inserted after DataBind so the default stays first, at index 0, with the default path as
        // its value.
        ddlRestStyle.Items.Insert(0, new ListItem("默认样式", RestStyleDefaultPath));

        // Selects the item whose value equals the path loadRestStyle recorded. A restaurant using
        // the default stylesheet lands on index 0.
        dc.setDdlByValue(ddlRestStyle, this.restStylePath);

        if (ddlRestStyle.SelectedIndex > 0)
        {
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["cssPath"].ToString() == this.restStylePath)
                    {
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 修改分公司样式（Ajax）
    /// </summary>
    /// <param name="restStyleName">分公司样式名称</param>
    /// <returns></returns>
    [AjaxMethod]
    public int RestStyleUpdate(int restID, string restStyleName)
    {
        //判断登录用户是否是管理员
        if (du.IsLogin() <= 0) //未登录
            return -2;
        else if (!rest.IsManager(restID, du.getUserID())) //不是管理员
            return -3;

        // Reached only when the caller is logged in and manages restID. The -2 (not logged in) and
        // -3 (not a manager) codes are returned before any update.
        RestStyle rstBLL = new RestStyle();

        RestStyleInfo rstInfo = new RestStyleInfo();

        //分公司ID
        rstInfo.RestID = restID;
        //样式名称
        rstInfo.Name = restStyleName;

        // The update carries only RestID and Name, and the business layer's result is returned to
        // the client as is.
        return rstBLL.RestStyleUpdate(rstInfo);

    }
}
