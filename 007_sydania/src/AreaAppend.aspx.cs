/*
 * Adds a building or residential area record from an admin form, picking its location through four
 * chained drop-down lists: province, city, region and zone. A change at one level rebinds the next
 * level and then calls that level's handler, so every lower list falls back to its '0'
 * placeholder. On submit the fields are checked in a fixed order. The name is then checked against
 * the zone, an optional photo is uploaded, and the record is saved through the shared Address
 * instance, with each outcome shown as a JavaScript alert. The four loaders are also AjaxPro
 * methods, so client script can fetch the same tables.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using MelriRixDecrypt;
using sydania.Utility;
using sydania.DataProviders;
using AjaxPro;
using Address = sydania.BLL.Address;

public partial class adminweb_Building_AreaAppend : System.Web.UI.Page
{
    /// <summary>
    /// Used by btnSub_Click for both the duplicate-name check and the save; the Ajax loaders build
    /// their own Address instances instead.
    /// </summary>
    Address ad = new Address();
    sydania.BLL.admin.AdminUser au = new sydania.BLL.admin.AdminUser();
    public int PhId = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        Utility.RegisterTypeForAjax(typeof(adminweb_Building_AreaAppend));
        if (!Page.IsPostBack)
        {
            ddlProvinceBind();
        }
    }
    /// <summary>
    /// 消息提示
    /// </summary>
    private void ShowMessage(string mess)
    {
        // Registered under the fixed type and key 'Startup', so ClientScriptManager emits only the
        // first such script in a request. For example, when UploadImage has already alerted, the
        // later upload-failure alert is dropped.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mess + "！')</script>");

    }
    private void ShowMessage2(string mes)
    {
        // Called only after a successful save: it alerts, calls Query1 on the opener window when
        // one exists, then closes this window.
        this.Page.ClientScript.RegisterStartupScript(typeof(Page), "Startup", "<script language='javascript'>alert('" + mes + "');if(window.opener!=null){window.opener.Query1()};window.close();</script>");

    }
    /// <summary>
    /// 绑定省份
    /// </summary>
    private void ddlProvinceBind()
    {
        ddlProvince.Items.Clear();
        DataTable dt = ddlProvinceDatabind();    
        ddlProvince.DataSource = dt;
       
        // The placeholder uses value '0', which the submit checks and the cascade treat as nothing
        // chosen.
        ListItem defaultItem = new ListItem("选择省份", "0");
      
        ddlProvince.Items.Add(defaultItem);
        // Items are added one per row from the 'name' and 'id' columns rather than through data
        // binding.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            ddlProvince.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }
    }
    /// <summary>
    /// 城市绑定
    /// </summary>
    private void ddlCityBind(int provinceId)
    {
        ddlCity.Items.Clear();
        // Unlike the region and zone binders, this one queries even when provinceId is 0.
        DataTable dt =cityLoad(provinceId);
        ddlCity.DataSource = dt;
        ListItem defaultItem = new ListItem("选择城市", "0");

        ddlCity.Items.Add(defaultItem);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            ddlCity.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
        }
    }
    /// <summary>
    /// 城区绑定
    /// </summary>
    private void ddlRegionBind(int cityId)
    {
        ddlRegion.Items.Clear();

        ListItem defaultItem = new ListItem("选择城区", "0");

        ddlRegion.Items.Add(defaultItem);
        // With cityId 0 only the placeholder stays; the cascade relies on this to empty the list
        // when no city is chosen.
        if (cityId != 0)
        {
            DataTable dt =regionLoad(cityId);
                ddlRegion.DataSource = dt;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlRegion.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
            }
        }
    }
    /// <summary>
    /// 片区绑定
    /// </summary>
    private void ddlZoneBind(int regionId)
    {
        ddlZone.Items.Clear();

        ListItem defaultItem = new ListItem("选择片区", "0");

        ddlZone.Items.Add(defaultItem);
        // With regionId 0 only the placeholder stays, so an unchosen region leaves no zones to
        // pick.
        if (regionId != 0)
        {
            DataTable dt = zoneLoad(regionId);
                ddlZone.DataSource = dt;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlZone.Items.Add(new ListItem(dt.Rows[i]["name"].ToString(), dt.Rows[i]["id"].ToString()));
            }
        }
    }
    [AjaxMethod]
    public DataTable ddlProvinceDatabind()
    {
        // Exposed to client script through AjaxPro; it creates its own Address rather than using
        // the page field.
        Address ad = new Address();
        
            return ad.GetProvinceTable();
         
    }
    [AjaxMethod]
    public DataTable cityLoad(int provinceID)
    {
        Address ad = new Address();
        AddressInfo user = new AddressInfo();
        // Only ProvinceId is set on the query object; the other AddressInfo members keep their
        // defaults.
        user.ProvinceId =provinceID;
        return ad.GetCityTable(user);
    }
    [AjaxMethod]
    public DataTable regionLoad(int cityID)
    {

        Address ad = new Address();
        AddressInfo user = new AddressInfo();
        user.CityId =cityID;
        return ad.GetRegionTable(user);
    }
    [AjaxMethod]
    public DataTable zoneLoad(int regionID)
    {
        Address ad = new Address();
        AddressInfo user = new AddressInfo();
        user.RegionId = regionID; 
        return ad.GetZoneTable(user);
    }

    /// <summary>
    /// 保存信息
    /// </summary>
    protected void btnSub_Click(object sender, EventArgs e)
    {
        string strName = this.txtName.Text;
        string strAddress1 = this.txtAddresss.Text;
        // Each list's placeholder has value '0', so a level that was not chosen parses to 0.
        int zoneId = int.Parse(ddlZone.SelectedValue);
        //城区为必填项
        int regionId= int.Parse(ddlRegion.SelectedValue);
        int cityId = int.Parse(ddlCity.SelectedValue);
        int provinceId = int.Parse(ddlProvince.SelectedValue);
        string label = txtLabel.Text;
        // Checks stop at the first failure, so one alert at most is shown, in this order: empty
        // name, name over 50, no region, no zone, empty address, address over 100, label over 100.
        // Province and city are not tested directly, since a region can only be picked after a
        // city has filled the region list.
        if (strName.Trim() == string.Empty)
        {
            ShowMessage("请输入楼宇/小区名称");
        }
        else if (!Global.IsLength(strName.Trim(), 50))
        {
            ShowMessage("楼宇/小区名称的长度在25个汉字50个字符以内");
        }      
        else if (regionId == 0)
        {
            ShowMessage("请选择城区！");
        }
        else if (zoneId == 0)
        {
            ShowMessage("请选择片区！");
        }
        else if (strAddress1.Trim() == string.Empty)
        {
            ShowMessage("请输入楼宇/小区地址");
        }
        else if (!Global.IsLength(strAddress1.Trim(), 100))
        {
            ShowMessage("楼宇/小区地址的长度在50个汉字100个字符以内");
        }
        else if (!Global.IsLength(label.Trim(), 100))
        {
            ShowMessage("标签的长度在50个汉字100个字符以内");
        }
        else
        {
            AddressInfo info = new AddressInfo();
            info.ProvinceId = provinceId;
            info.CityId = cityId;
            info.RegionId = regionId;
            info.ZoneId = zoneId;
            info.AreaAddress = strAddress1.Trim();
            info.AreaLabel = label;
            info.AreaName = strName.Trim();
            // A return of 1 is read as an area with the same name already in this zone; any other
            // value goes on to the upload and save.
            int checkAreaId = ad.CheckAreaName(info);
            if (checkAreaId == 1)
            {
                ShowMessage("在同一片区中有相同名称的楼宇，请您重新填写楼宇/小区名称！");
                txtName.Focus();
            }
            else
            {
                // UploadImage returns '0' on failure, '-1' when no file was chosen, or otherwise
                // the stored photo id as text.
                string PhId = UploadImage();
                int photoId = Convert.ToInt32(PhId);
                // '0' stops the save. '-1' becomes photo id 0, so an area can be saved without a
                // picture: no file gives PhotoID 0, while a stored id of '42' gives PhotoID 42.
                if (PhId == "0")
                {
                    ShowMessage( "上传图片失败！");
                }
                else
                {
                    if (PhId == "-1")
                    {
                        photoId = 0;


                    }
                    info.PhotoID = photoId;
                    // AreaState is set only when the open option is checked; otherwise it keeps
                    // the AddressInfo default.
                    if (rdOpen.Checked)
                    {
                        info.AreaState = "1";
                    }
                    int result = ad.UpdateBuildingAddress(info);
                    // 1 means saved; above 1 is reported as a duplicate name, like the earlier
                    // check; 0 or below is a general failure.
                    if (result == 1)
                    {
                        ShowMessage2("添加楼宇/小区成功！");
                    }
                    else if (result > 1)
                    {
                        ShowMessage("在同一片区中有相同名称的楼宇，请您重新填写楼宇/小区名称！");
                        txtName.Focus();
                    }
                    else
                    {
                        ShowMessage("添加楼宇/小区失败！");
                    }
                }
            }
        }
    }
    string UploadImage()
    {
        // Starts as '0', so a caught exception leaves the method returning the failure code.
        string Id = "0";
        if (!ClassPhoto.HasFile)
        {
            Id = "-1";
        }
        else
        {
            try
            {
                sydania.BLL.UserUploadFile upload = new sydania.BLL.UserUploadFile();
                UserUploadFileInfo info = new UserUploadFileInfo();
                //获取用户在web.config中配置的上传图片文件的格式
                String FileExt = System.Configuration.ConfigurationManager.AppSettings["uploadImageFileExt"];
                //检查图片的格式是否与规定的格式想符合
                if (!upload.CheckFileExt(ClassPhoto.FileName, FileExt))
                {
                    // The check uses the extension list from the uploadImageFileExt app setting
                    // read just above.
                    ShowMessage("请选择格式为.jpg或者.png或者.gif文件");
                    return "0";
                }
                //图片大小不能超过1M
                if (ClassPhoto.ContentLength >1048576)
                {
                    // 1048576 bytes is 1 MB, so a file of exactly that size still passes.
                    ShowMessage("上传图片请不要超过1M");
               return "0";
                }
               
                //上传路径为在web.config中配置的路径
                upload.UploadPath = System.Configuration.ConfigurationManager.AppSettings["CertificatePath"];
                // The file is stored under the folder named by the CertificatePath app setting,
                // with user id '0'.
                info.UploadFile = ClassPhoto;
                info.UserId = "0";
                // The returned id string becomes this method's result, and the caller converts it
                // to int.
                Id = upload.Upload(info);
            }
            catch (Exception ex)
            {
                // The error is reported through Global.AlertMessage, and the method then returns
                // '0'.
                Global.AlertMessage(ex.Message.ToString());
            }
        }
        return Id;
    }
    /// <summary>
    /// 城区改变，片区刷新
    /// </summary>    
    protected void ddlRegion_SelectedIndexChanged(object sender, EventArgs e)
    {
        int regionId = int.Parse(ddlRegion.SelectedValue);
        // Rebuilds the zone list; a region of 0 leaves only its placeholder.
        ddlZoneBind(regionId);

    }
    /// <summary>
    /// 取消
    /// </summary>   
    protected void btnCancle_Click(object sender, EventArgs e)
    {
        // Clears the text fields and selects the closed option; region and zone go back to their
        // placeholders, while province and city keep their selection.
        txtAddresss.Text = "";
        txtName.Text = "";
        txtLabel.Text = "";
        rdClose.Checked = true;
        ddlRegion.SelectedValue = "0";
        ddlZone.SelectedValue = "0";
    }
    /// <summary>
    /// 省份
    /// </summary> 
    protected void ddlProvince_SelectedIndexChanged(object sender, EventArgs e)
    {
        int provinceId = int.Parse(ddlProvince.SelectedValue);
        // After rebinding, the city list sits on its placeholder, so calling the city handler
        // empties the regions and, through them, the zones.
        ddlCityBind(provinceId);
        ddlCity_SelectedIndexChanged(sender, e);
    }
    /// <summary>
    /// 城市
    /// </summary> 
    protected void ddlCity_SelectedIndexChanged(object sender, EventArgs e)
    {
        int cityId = int.Parse(ddlCity.SelectedValue);
        // The region handler then resets the zone list to match.
        ddlRegionBind(cityId);
        ddlRegion_SelectedIndexChanged(sender, e);
    }
}
