/*
 * Edits one building or area address record. On first load the record id comes from the query
 * string and is kept in hidId, because GetAddressInfo reads it there, so it has to be set before
 * anything else runs. The loaded record fills the text boxes, and the region and zone dropdowns
 * are filtered by its city and region. Changing the region rebinds the zone list. On submit the
 * inputs are validated and merged with the stored province and city, the record is saved through
 * Address.UpdateBuildingAddress, and the returned count decides which message is shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AjaxPro;
using sydania.BLL;
using sydania.BLL.admin;
using sydania.Model;
using sydania.Utility;

public partial class adminweb_Building_AreaEdit : System.Web.UI.Page
{
    private Address ad = new Address();
    private AdminUser au = new AdminUser();

    #region 页面加载

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers the page with AjaxPro on every request, so client script can call the
        // [AjaxMethod] members below as well as the server code that uses them.
        Utility.RegisterTypeForAjax(typeof(adminweb_Building_AreaEdit));
        if (!this.Page.IsPostBack)
        {
            int sID = Global.RequestInt("id",0);
            // The id is kept in a hidden field so GetAddressInfo and btnSub_Click can read it
            // again on later postbacks.
            hidId.Value = sID.ToString();
            AddressInfo info = GetAddressInfo();
            txtName.Text = info.AreaName;
            txtLabel.Text = info.AreaLabel;
            txtAddresss.Text = info.AreaAddress;
            // The region list is filtered by the record's city and the zone list by its record
            // region, so both dropdowns open on the stored location.
            GetRegionList(info.CityId, info.RegionId);
            GetZoneList(info.RegionId, info.ZoneId);
        }
    }
    #endregion

    #region 公共方法

    /// <summary>
    /// 弹出信息对话框
    /// </summary>
    /// <param name="mess"></param>
    private void ShowMessage(string mess)
    {
        // Every message uses the same "Startup" key, so only the first script registered in a
        // request is emitted. The text gets a full-width exclamation mark added.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");
    }

    /// <summary>
    /// 弹出信息对话框
    /// </summary>
    /// <param name="mes"></param>
    private void ShowMessage2(string mes)
    {
        // Shown on success: after the alert it calls Query1 on the opener window and closes this
        // popup.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mes + "');window.opener.Query1();window.close();</script>");
    }

    /// <summary>
    /// 加载区域集合
    /// </summary>
    /// <param name="cityID"></param>
    private void GetRegionList(int cityID, int regionId)
    {
        DataTable dt = regionLoad(cityID);
        if (dt != null)
        {
            ddlRegion.DataSource = dt;
            ddlRegion.DataTextField = "name";
            ddlRegion.DataValueField = "id";
            ddlRegion.DataBind();
            // Setting SelectedValue requires that regionId matches an id in the bound table.
            ddlRegion.SelectedValue = regionId.ToString();
        }
    }

    /// <summary>
    /// 加载片区集合
    /// </summary>
    /// <param name="regionId"></param>
    private void GetZoneList(int regionId, int zoneId)
    {
        DataTable dt = zoneLoad(regionId);
        if (dt != null)
        {
            ddlZone.DataSource = dt;
            ddlZone.DataTextField = "name";
            ddlZone.DataValueField = "id";
            ddlZone.DataBind();
            // A zoneId of 0 leaves the default first item selected. ddlRegion_SelectedIndexChanged
            // passes 0.
            if (zoneId != 0)
            {
                ddlZone.SelectedValue = zoneId.ToString();
            }
        }
    }

    /// <summary>
    /// 获取区域信息
    /// </summary>
    /// <returns></returns>
    private AddressInfo GetAddressInfo()
    {
        // Reads the id stored in Page_Load, so this only works once hidId holds a number.
        int sID = int.Parse(hidId.Value);
        AddressInfo info = new AddressInfo();
        info.AreaId = sID;
        info.AreaState = "-1";
        info.Type = "1";
        AddressInfoList list = ad.GetAddressInfoList(info);
        AddressInfo model = null;
        if (list != null)
        {
            // Takes the first entry. The method returns null when the list itself is null.
            model = list.AreaAddressInfoList[0];
        }
        return model;
    }
    #endregion


    #region 默认绑定,指定条件绑定

    [AjaxMethod]
    public DataTable ddlProvinceDatabind()
    {
        Address myItem = new Address();
        return myItem.GetProvinceTable();
    }

    [AjaxMethod]
    public DataTable cityLoad(int provinceID)
    {
        Address myItem = new Address();
        AddressInfo info = new AddressInfo();
        info.ProvinceId = provinceID;
        return myItem.GetCityTable(info);
    }

    [AjaxMethod]
    public DataTable regionLoad(int cityID)
    {
        Address myItem = new Address();
        AddressInfo info = new AddressInfo();
        info.CityId = cityID;
        return myItem.GetRegionTable(info);
    }

    [AjaxMethod]
    public DataTable zoneLoad(int regionID)
    {
        Address myItem = new Address();
        AddressInfo info = new AddressInfo();
        info.RegionId = regionID;
        return myItem.GetZoneTable(info);
    }
    #endregion

    #region 确认编辑区域
    /// <summary>
    /// 确认编辑
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSub_Click(object sender, EventArgs e)
    {
        // Region and zone come from the dropdowns, so the user can move the building to another
        // region or zone within the same city.
        int regionID = int.Parse(ddlRegion.SelectedValue);
        int zoneID = int.Parse(ddlZone.SelectedValue);
        string address = txtAddresss.Text;
        string label = txtLabel.Text;
        string name = txtName.Text;

        // The checks run in order and stop at the first failure. The name is not validated here.
        if (address.Trim() == string.Empty)
        {
            ShowMessage("请输入楼宇/小区地址");
        }
        else if (!Global.IsLength(address.Trim(), 100))
        {
            ShowMessage("楼宇/小区地址的长度在50个汉字100个字符以内");
        }
        else if(!Global.IsLength(label.Trim(),100))
        {
            ShowMessage("标签的长度在50个汉字100个字符以内");
        }
       else
       {
            AddressInfo info = new AddressInfo();
            info.AreaId = int.Parse(hidId.Value);
            // Re-reads the stored record because the page has no province or city controls, and
            // keeps those two values unchanged.
            AddressInfo model = GetAddressInfo();
            info.ProvinceId = model.ProvinceId;
            info.CityId = model.CityId;
            info.RegionId = regionID;
            info.ZoneId = zoneID;
            info.AreaAddress = address;
            info.AreaLabel = label;
            info.AreaName = name;
            int num = ad.UpdateBuildingAddress(info);
            // A result of 1 means one row was updated. Greater than 1 is reported as a duplicate
            // name in the zone. Anything else, such as 0, is a failure.
            if (num == 1)
            {
                ShowMessage2("修改地址成功！");
            }
            else if (num > 1)
            {
                ShowMessage("在同一片区中有相同名称的楼宇，请您重新填写楼宇/小区名称！");
                txtName.Focus();
            }
            else
            {
                ShowMessage("修改地址失败！");
            }
       }
    }
    #endregion


    protected void ddlRegion_SelectedIndexChanged(object sender, EventArgs e)
    {
        int regionID = int.Parse(ddlRegion.SelectedValue);
        // Rebinds zones for the newly chosen region with zone 0, so no stored zone is preselected.
        GetZoneList(regionID, 0);
    }
}
