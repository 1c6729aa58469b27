/*
 * Shows an admin list of gifts, filtered by class, name, a stock range and a tab held in hidType
 * ("0" on shelf, "1" off shelf, anything else deleted). LoadData turns the controls and pager
 * state into a GiftInfoParam, binds the first returned table to the grid and reads the total from
 * the second table to drive the pager. Tab handlers set hidType and the tab CSS and then reload.
 * getLnk and getAllControl write per-row and bulk action HTML for the current tab, which calls
 * client functions. The AjaxPro methods up, del, rb and isShowIDs take comma-separated ids and
 * return 0 to non-managers.
 */
using System;
using System.Data;
using System.Xml.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.Utility;
using sydania.DataProviders;
using sydania.Model;
using sydania.BLL;
using sydania.BLL.admin;
using PageInfoControl;
using AdminUser = sydania.BLL.admin.AdminUser;
using GiftClass = sydania.BLL.GiftClass;
public partial class Rest_Gift_GiftList : System.Web.UI.Page
{

    AdminUser au = new AdminUser();
    GiftClass objclass = new GiftClass();
    #region 初始化变量
    sydaniaUser du = new sydaniaUser();
    SystemLog sl = new SystemLog();

    public int Row = 1;//行
    GiftInfoParam param = new GiftInfoParam();
    private int pageNo = 1;
    public int PageNo
    {
        get { return pageNo; }
        set { pageNo = value; }
    }
    AdminIntegral Ai = new AdminIntegral();
    #endregion

    #region 提示消息
    /// <summary>
    /// 提示消息
    /// </summary>
    private void ShowMessage(string mess)
    {
        // The key "Startup" on typeof(Page) means a second call in the same request adds no second
        // alert. A full-width exclamation mark is appended to the message.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }
    #endregion

    #region 重载
    protected void Page_Load(object sender, EventArgs e)
    {

        // Unlike the class page, registration runs on every request, postbacks included.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(Rest_Gift_GiftList));
        // The login check runs before any data is loaded.
        du.checkLogin();
        if (!IsPostBack)
        {
            // The dropdown is filled only on first load, because GetClass appends items and
            // postbacks keep the list through view state. Refilling would duplicate entries.
            GetClass(0);//加载类表
            LoadData();//加载列表
        }
    }
    #endregion

    #region 统计数据
    private void getcount()
    {
        DataRow dr = Ai.getGiftTotalCount();
        lbTotalCount.InnerHtml = dr["Stock"].ToString();
        lbChangeCount.InnerHtml = dr["ChangeCount"].ToString();
        // Remaining stock is Stock minus ChangeCount; for example, 100 and 30 give 70. Both
        // columns must hold integer text, or int.Parse throws.
        lbLeaveCount.InnerHtml = (int.Parse(dr["Stock"].ToString()) - int.Parse(dr["ChangeCount"].ToString())).ToString();

        lbIntegral.InnerHtml = dr["ExpendIntegral"].ToString() + "分";
    }
    #endregion

    #region 加载数据

    private void LoadData()
    {
        #region 统计数据
        getcount();
        #endregion
        // "0" comes from the "所有类别" item that GetClass adds first.
        param.ClassId = int.Parse(ddGiftClass.SelectedValue);
        param.GiftName = tbGiftName.Text.Trim();

        int stock, stock2;
        // TryParse leaves 0 when a box is blank or not numeric, so empty stock fields send 0.
        int.TryParse(tbStock.Text.Trim(), out stock);
        int.TryParse(tbStock2.Text.Trim(), out stock2);
        param.Stock = stock;
        param.Stock2 = stock2;
        // Any hidType value other than "0" or "1" falls to the deleted branch, which sends IsShow
        // -1.
        if (hidType.Value == "0")//已上架
        {
            param.IsDelete = 0;
            param.IsShow = 1;
        }
        else if (hidType.Value == "1")//已下架
        {
            param.IsDelete = 0;
            param.IsShow = 0;
        }
        else//已删除
        {
            param.IsDelete = 1;
            param.IsShow = -1;
        }
        // The page index is read from the pager each time, so the pager event only needs to call
        // LoadData again.
        param.PageIndex = MyPageControl1.CurrentPageIndex;
        param.PageSize = MyPageControl1.PageSize;


        int classID = Convert.ToInt32(ddGiftClass.SelectedValue.ToString());
        DataSet ds = Ai.GiftInfoSelect(param);
        GridView1.DataSource = ds.Tables[0];
        GridView1.DataBind();
        // The second result table's first row carries TotalCount. With zero rows the pager is
        // hidden instead of set.
        int totalCount = int.Parse(ds.Tables[1].Rows[0]["TotalCount"].ToString());

        if (totalCount > 0)
        {
            MyPageControl1.Visible = true;
            MyPageControl1.TotalRecord = totalCount;
        }
        else
            MyPageControl1.Visible = false;
    }
    #endregion

    #region myPageControl_OnChangePageClick 事件

    protected void myPageControl_OnChangePageClick(object sender, EventArgs e)
    {
        LoadData();
    }
    #endregion

    #region 获取类列表
    /// <summary>
    /// 获取类列表
    /// </summary>
    private void GetClass(int ClassId)
    {
        // Value "0" is what LoadData sends as ClassId for no class filter.
        ListItem liALLSelect = new ListItem("所有类别", "0");
        ddGiftClass.Items.Add(liALLSelect);
        GiftClass gclass = new GiftClass();
        DataTable reslut = gclass.GetClass(ClassId);
        if (reslut != null)
        {
            for (int i = 0; i < reslut.Rows.Count; i++)
            {
                // Each item shows classname and carries id as its value, which LoadData parses as
                // an int.
                ListItem li = new ListItem(reslut.Rows[i]["classname"].ToString(), reslut.Rows[i]["id"].ToString());
                ddGiftClass.Items.Add(li);
            }
        }

    }
    #endregion

    #region 加载数据事件
    protected void ddGiftClass_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadData();
    }

    protected void Button5_Click(object sender, EventArgs e)
    {
        LoadData();
    }

    protected void lbtUp_Click(object sender, EventArgs e)
    {
        hidType.Value = "0";
        lbtUp.CssClass = "select";
        lbtSave.CssClass = "";
        lbtDown.CssClass = "";
        LoadData();
    }

    protected void lbtDown_Click(object sender, EventArgs e)
    {
        hidType.Value = "1";
        lbtUp.CssClass = "";
        lbtSave.CssClass = "";
        lbtDown.CssClass = "select";
        LoadData();
    }

    protected void lbtSave_Click(object sender, EventArgs e)
    {
        hidType.Value = "2";
        lbtUp.CssClass = "";
        lbtSave.CssClass = "select";
        lbtDown.CssClass = "";
        LoadData();
    }
    #endregion

    #region 绑定控件操作
    /// <summary>
    /// 获取类别
    /// </summary>
    protected string getClassName(string id)
    {
        try
        {
            // An id that is not numeric, or one with no row, throws here and becomes an empty
            // name.
            DataTable table = objclass.GetClass(int.Parse(id));
            return table.Rows[0]["ClassName"].ToString();
        }
        catch (Exception)
        {
            return "";
        }
    }
    /// <summary>
    /// 推荐？√：×
    /// </summary>
    protected string getIsCommend(string iscommend)
    {
        string result = "";
        // Only the exact string "1" counts as recommended.
        if (iscommend == "1")
            result = "<span style='color:green;'>√</span>";
        else
            result = "X";
        return result;
    }
    /// <summary>
    /// 获取链接
    /// </summary>
    protected string getLnk(string id, string iscommend)
    {
        string result = "";
        // Links depend on the tab. On shelf gives recommend toggle, edit and delete. Off shelf
        // gives edit and delete. Deleted gives edit and restore. up(id,1,0) recommends and
        // up(id,0,0) cancels.
        if (hidType.Value == "0")
        {
            if (iscommend == "1")
                result = "<a href=\"javascript:up(" + id + ",0,0)\">取消推荐</a><br/>";
            else
                result = "<a href=\"javascript:up(" + id + ",1,0)\">推荐</a><br/>";

            result += "<a href=\"javascript:edi(" + id + ")\">编辑</a><br/>";
            result += "<a href=\"javascript:del(" + id + ",0)\">删除</a>";
        }
        else if (hidType.Value == "1")
        {
            result += "<a href=\"javascript:edi(" + id + ")\">编辑</a><br/>";
            result += "<a href=\"javascript:del(" + id + ",0)\">删除</a>";
        }
        else
        {

            result = "<a href='javascript:edi(" + id + ")'>编辑</a><br/>";
            result += "<a href=\"javascript:rb(" + id + ",0)\">恢复到下架</a>";
        }
        return result;
    }
    #endregion

    #region 操作方法
    /// <summary>
    /// 子列表操作方法
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int up(string id, int iscommend)
    {
        if (!du.IsShopManager())
            return 0;
        int result = 0;
        // An id such as "3,7" becomes two GiftUpState calls on the "iscommend" field.
        string[] ary = id.Split(',');
        try
        {
            if (ary.Length == 0)
                result = Ai.GiftUpState(int.Parse(id), iscommend, "iscommend");
            else
            {
                // The loop stops at the first -1. Otherwise the last call's result is returned,
                // and earlier updates stay applied.
                for (int i = 0; i < ary.Length; i++)
                {
                    result = Ai.GiftUpState(int.Parse(ary[i].ToString()), iscommend, "iscommend");
                    if (result == -1)
                        return -1;
                }
            }
        }
        catch
        {
            // A parse failure on any id, or an exception from GiftUpState, yields -1.
            result = -1;
        }
        return result;
    }
    /// <summary>
    /// 删除礼品,修改是否被删除的状态，只有网站管理员可以操作
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int del(string id)
    {
        if (!du.IsShopManager())
            return 0;
        int result = 0;
        // For each id a fresh GiftInfo is built, and the shared SystemLog is stamped with the
        // current user and "删除礼品" before GiftInfoDelete.
        string[] ary = id.Split(',');
        try
        {
            if (ary.Length == 0)
            {
                GiftInfo info = new GiftInfo();
                info.ID = int.Parse(id);
                sl.Userid = du.getUserID();
                sl.Content = "删除礼品";
                if (Ai.GiftInfoDelete(info, sl))
                    result = 1;
                else
                    result = 0;
            }
            else
            {
                for (int i = 0; i < ary.Length; i++)
                {
                    GiftInfo info = new GiftInfo();
                    info.ID = int.Parse(ary[i].ToString());
                    sl.Userid = du.getUserID();
                    sl.Content = "删除礼品";
                    // The first false return gives 0 right away. Gifts deleted before it stay
                    // deleted, and 1 means every id succeeded.
                    if (Ai.GiftInfoDelete(info, sl))
                        result = 1;
                    else
                        return 0;
                }
            }
        }
        catch
        {
            // Any exception, such as a non-numeric id, gives 0 here, not the -1 the other methods
            // use.
            result = 0;
        }
        return result;
    }
    /// <summary>
    /// 恢复到下架,只有网站管理员可以操作。
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int rb(string id)
    {
        if (!du.IsShopManager())
            return 0;
        int result = 0;
        // rb sets "isdelete" to 0 for each id. It has no try block, so a non-numeric id throws out
        // of the method.
        string[] ary = id.Split(',');
        if (ary.Length == 0)
            return Ai.GiftUpState(int.Parse(id), 0, "isdelete");
        else
        {
            for (int i = 0; i < ary.Length; i++)
            {
                result = Ai.GiftUpState(int.Parse(ary[i].ToString()), 0, "isdelete");
                // The first -1 ends the loop. Otherwise the last id's result is returned.
                if (result == -1)
                    return -1;
            }
            return result;
        }
    }
    /// <summary>
    /// 上下架
    /// </summary>
    [AjaxPro.AjaxMethod]
    public int isShowIDs(string id, int isshow)
    {
        if (!du.IsShopManager())
            return 0;
        int result = 0;
        // isShowIDs writes isshow into the "isShow" field for each comma-separated id, with the
        // same -1 stopping and exception rules as up.
        string[] ary = id.Split(',');
        try
        {
            if (ary.Length == 0)
                return Ai.GiftUpState(int.Parse(id), isshow, "isShow");
            else
            {
                for (int i = 0; i < ary.Length; i++)
                {
                    result = Ai.GiftUpState(int.Parse(ary[i].ToString()), isshow, "isShow");
                    if (result == -1)
                        return -1;
                }
            }
        }
        catch
        {
            result = -1;
        }
        return result;
    }
    #endregion

    #region 获取整列操作
    public string getAllControl()

    {
        string result = "";
        // Bulk buttons follow the same tab mapping as getLnk. They pass 0 as the id with a last
        // argument of 1 to the same client functions.
        if (hidType.Value == "0")
        {
            result = "<input  class='cui' type='button' onclick=\"javascript:up(0,0,1)\" value=' 取消推荐 '/>";
            result += "<input class='cui' type='button' onclick=\"javascript:up(0,1,1)\" value='推荐'/>";
            result += "<input class='cui' type='button' value='下架' onclick=\"javascript:isShowIDs(0)\"/>";
            result += "<input class='cui' type='button'value='删除' onclick=\"javascript:del(0,1)\">";
        }
        else if (hidType.Value == "1")
        {
            result = "<input class='cui' type='button' value='上架' onclick=\"javascript:isShowIDs(1)\"/>";
            result += "<input class='cui' type='button'value='删除' onclick=\"javascript:del(0,1)\">";
        }
        else
        {
            result = "";
            result += "<input class='cui' type='button'value='恢复到下架' onclick=\"javascript:rb(0,1)\">";

        }
        return result;
    }
    #endregion

}
