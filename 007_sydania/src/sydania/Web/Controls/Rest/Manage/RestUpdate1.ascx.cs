/*
 * Code-behind for a user control that edits one restaurant's profile, identified by the restID
 * query value kept in hidRestID. On the first request Page_Load checks the login and manager
 * rights, then initLoad fills the province, city, region and zone lists in cascade, plus the
 * class, cuisine and chain lists, and copies any saved record into the fields. saveData rereads
 * the form, including the pipe-joined cuisine and map strings and the optional logo upload, builds
 * one RestInfo and passes it to AddInfo. The hidden text boxes tbProvinceValue through tbZoneValue
 * carry the chosen area ids to the save, not the dropdowns themselves.
 */
#region 引用
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

using sydania.Model;
using sydania.BLL;
using sydania.Utility;

#endregion

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestUpdate1 : System.Web.UI.UserControl
    {
        /// <summary>
        /// du is used for the login check and to supply the current user id on save.
        /// </summary>
        sydaniaUser du = new sydaniaUser();
        /// <summary>
        /// dc handles dropdown selection by value, table lookups, text filtering through
        /// replaceBadStr, and the message-and-redirect calls.
        /// </summary>
        SydaniaClass dc = new SydaniaClass();

        /// <summary>
        /// The AjaxPro types are registered on every request, postbacks included. The record is
        /// loaded only on the first request; on postback the id comes back through hidRestID.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //注册ajax类
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Address));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Common));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.BLL.Rest));
            if (!IsPostBack)
            {
                BLL.Rest rest = new BLL.Rest();
                // The id from the query defaults to 0 when missing. CheckManger is called before
                // initLoad reads any record data.
                du.checkLogin();
                //页面数据保存
                hidRestID.Value = Global.RequestInt("restID", 0).ToString();
                rest.CheckManger(int.Parse(hidRestID.Value));
                initLoad();
            }
        }

        private void initLoad()
        {
            // Province must be bound and selected before cityLoad, because each level reads its
            // parent's SelectedValue. The value "6" is the default selection for province and
            // city.
            ddlProvinceDatabind();
            SydaniaClass dclass1 = new SydaniaClass();
            dclass1.setDdlByValue(ddlProvince, "6");
            cityLoad(); dclass1.setDdlByValue(ddlCity, "6");
            regionLoad();
            zoneLoad();
            classLoad();
            cblFoodModeBind();
            ddlChainRelationBind();
            rdbIsChainRelation0.Attributes.Add("onclick", "SetChainRelation()");
            rdbIsChainRelation1.Attributes.Add("onclick", "SetChainRelation()");

            // For id 0 the form stays at its defaults. A positive id reloads each cascade level
            // after its parent is set, so the child lists match the saved parent.
            if (int.Parse(hidRestID.Value) > 0)
            {
                RestInfo restInfo = new RestInfo();
                BLL.Rest rest = new BLL.Rest();
                restInfo = rest.GetInfo(int.Parse(hidRestID.Value));

                tbName.Text = restInfo.Name;
                dclass1.setDdlByValue(ddlProvince, restInfo.ProvinceId.ToString());
                cityLoad(); dclass1.setDdlByValue(ddlCity, restInfo.CityId.ToString());
                regionLoad(); dclass1.setDdlByValue(ddlRegion, restInfo.RegionId.ToString());
                zoneLoad(); dclass1.setDdlByValue(ddlZone, restInfo.ZoneId.ToString());
                dclass1.setDdlByValue(ddlClass, restInfo.ClassId.ToString());

                tbAddress.Text = restInfo.Address;
                tbLinkman.Text = restInfo.LinkMan;
                tbPhone.Text = restInfo.Phone;
                tbMobile.Text = restInfo.IntroInfo.Mobile;
                if (restInfo.IntroInfo.ColorMobile == 1) chkColorMobile.Checked = true;
                else chkColorMobile.Checked = false;
                tbFax.Text = restInfo.IntroInfo.Fax;
                tbExp.Text = restInfo.IntroInfo.Expenditure;
                // Cuisine ids are joined with a trailing pipe. For example, ids 3 and 7 give
                // "3|7|", which saveData trims and splits back into ids.
                tbFoodMode.Text = "";
                if (restInfo.FoodModeInfo != null)
                    for (int j = 0; j < restInfo.FoodModeInfo.Count; j++)
                    {
                        tbFoodMode.Text += restInfo.FoodModeInfo[j].FoodModeId.ToString() + "|";
                    }
                dclass1.setDdlByValue(ddlDeliverClass, restInfo.IsDeliver.ToString());
                // A chain relation count above zero selects the second radio button; zero or less
                // selects the first.
                int amount = rest.GetChainRelationAmount(0, restInfo.RestId);
                if (amount > 0)
                {
                    rdbIsChainRelation0.Checked = false;
                    rdbIsChainRelation1.Checked = true;
                }
                else
                {
                    rdbIsChainRelation0.Checked = true;
                    rdbIsChainRelation1.Checked = false;
                }
                // The logo URL holds a {0} placeholder that is filled with the logo photo id.
                imgLogo.ImageUrl = imgLogo.ImageUrl.Replace("{0}", restInfo.LogoPhotoId.ToString());
                tbLabelString.Text = restInfo.LabelString;
                FCKNote.Value = restInfo.Note;
                tbAgree.Text = restInfo.IntroInfo.Agree;

                RestMap restmap = new RestMap();
                RestMapInfo restmapinfo = new RestMapInfo();
                // The map text is set only when a map record exists. saveData expects this text as
                // three pipe-separated parts.
                restmapinfo = restmap.GetInfo(int.Parse(hidRestID.Value));
                if (restmapinfo != null)
                    tbRestMapInfo.Text = restmapinfo.ToString();
            }
            
            // The upload hint's {0} is replaced with the configured list of allowed image
            // extensions.
            lblUploadImgMsg.Text = lblUploadImgMsg.Text.Replace("{0}", Global.GetApp("uploadImageFileExt"));
            ddlProvince.Attributes.Add("onchange", "provinceChanged(this)");
            ddlCity.Attributes.Add("onchange", "cityChanged(this)");
            ddlRegion.Attributes.Add("onchange", "regionChanged(this)");
            ddlZone.Attributes.Add("onchange", "zoneChanged(this)");
            // These text boxes start with the dropdowns' server-side selections. saveData parses
            // the text boxes, not the dropdowns.
            tbProvinceValue.Text = ddlProvince.SelectedValue;
            tbCityValue.Text = ddlCity.SelectedValue;
            tbRegionValue.Text = ddlRegion.SelectedValue;
            tbZoneValue.Text = ddlZone.SelectedValue;
            uploadLogoFile.Attributes.Add("onpropertychange", "viewFU()");
            imgLogo.Attributes.Add("onload", "javascript:DrawImage(this,100,100)");
            // This second replace affects the URL only if the placeholder is still present, which
            // happens when no record was loaded.
            imgLogo.ImageUrl = imgLogo.ImageUrl.Replace("{0}", "0");
            ddlChainRelation.Attributes.Add("onchange", "ChainRelationChanged()");
        }

        #region 三级绑定

        /// <summary>
        /// The class list has no placeholder item, so the first class from the table is selected by
        /// default.
        /// </summary>
        private void classLoad()
        {
            RestClass restClass = new RestClass();
            ddlClass.DataSource = restClass.GetTable();
            ddlClass.DataValueField = "id";
            ddlClass.DataTextField = "name";
            ddlClass.DataBind();
        }

        private void ddlProvinceDatabind()
        {
            Address address = new Address();
            ddlProvince.DataSource = address.GetProvinceTable();
            ddlProvince.DataValueField = "id";
            ddlProvince.DataTextField = "name";
            ddlProvince.DataBind();
            ddlProvince.Items.Insert(0, new ListItem("省", "0"));
        }

        /// <summary>
        /// The list is cleared first, and rows are bound only when the province list has items and
        /// a positive id is selected. The "0" placeholder is always inserted at index 0, so the
        /// list is never empty afterwards.
        /// </summary>
        public void cityLoad()
        {
            ddlCity.Items.Clear();
            if (ddlProvince.Items.Count > 0)
            {
                if (int.Parse(ddlProvince.SelectedValue) > 0)
                {
                    Address address = new Address();
                    AddressInfo info = new AddressInfo();
                    info.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                    ddlCity.DataSource = address.GetCityTable(info);
                    ddlCity.DataTextField = "name";
                    ddlCity.DataValueField = "id";
                    ddlCity.DataBind();
                }
            }
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
        }

        /// <summary>
        /// Works like cityLoad, one level down: regions are keyed by the selected city.
        /// </summary>
        public void regionLoad()
        {
            ddlRegion.Items.Clear();
            if (ddlCity.Items.Count > 0)
            {
                if (int.Parse(ddlCity.SelectedValue) > 0)
                {
                    Address address = new Address();
                    AddressInfo info = new AddressInfo();
                    info.CityId = int.Parse(ddlCity.SelectedValue);
                    ddlRegion.DataSource = address.GetRegionTable(info);
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }
            ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
        }

        /// <summary>
        /// Works like cityLoad, keyed by the selected region. The zone is the last level of the
        /// cascade.
        /// </summary>
        public void zoneLoad()
        {
            ddlZone.Items.Clear();
            if (ddlRegion.Items.Count > 0)
            {
                if (int.Parse(ddlRegion.SelectedValue) > 0)
                {
                    Address address = new Address();
                    AddressInfo info = new AddressInfo();
                    info.RegionId = int.Parse(ddlRegion.SelectedValue);
                    ddlZone.DataSource = address.GetZoneTable(info);
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            ddlZone.Items.Insert(0, new ListItem("片区", "0"));
        }
        #endregion
        #region 菜系
        /// <summary>
        /// With no DataValueField set, each checkbox's value is its name text. The script emits
        /// foodModeArray[i] = id so that the checkbox at position i maps to its id. That works
        /// because DataBind creates one item per row, in row order.
        /// </summary>
        public void cblFoodModeBind()
        { 
            BLL.FoodMode bllFoodMode = new BLL.FoodMode();
            DataTable dtFoodMode = null;
            if (int.Parse(hidRestID.Value) > 0)
            {
                dtFoodMode = bllFoodMode.GetTable(int.Parse(hidRestID.Value));
            }
            DataTable dt = bllFoodMode.GetTable();
            cblFoodMode.DataSource = dt;
            cblFoodMode.DataTextField = "name";
            cblFoodMode.DataBind();

            string str = "<script type='text/javascript'>";
            str += "var foodModeArray = Array();\n";
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                str += string.Format("foodModeArray[{0}]={1};\n", i, dt.Rows[i]["id"].ToString());

                // For an existing restaurant, each checkbox whose id is found in that restaurant's
                // cuisine table is pre-checked.
                if (dtFoodMode != null && dt != null)
                if (dc.findValueInTable(dtFoodMode, "id", dt.Rows[i]["id"].ToString()))
                    cblFoodMode.Items[i].Selected = true;
            }
            str += "</script>";
            // The key "foodModeJs" means the block is registered once per page even if this method
            // runs again.
            Page.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "foodModeJs", str);


            cblFoodMode.Attributes.Add("onclick", "cblFoodModeClick()");
        }
        #endregion
        #region 连锁餐馆
        /// <summary>
        /// Only the "0" placeholder is added here. No restaurant rows are bound into this list.
        /// </summary>
        public void ddlChainRelationBind()
        {
            ddlChainRelation.Items.Insert(0, new ListItem("选择餐馆", "0"));
        }
        #endregion

        #region 添加
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            saveData();
        }

        private void saveData()
        {
            // Manager rights are checked again against the posted hidden id before anything is
            // written.
            new BLL.Rest().CheckManger(int.Parse(hidRestID.Value));
            //验证字段
            if(
                (tbName.Text.Trim().Length > 0)
                && (tbRegionValue.Text.Length > 0)
                && (tbZoneValue.Text.Length > 0)
                && (tbAddress.Text.Trim().Length > 0)
                )
            {
            }
            else
            {
                dc.Location("提交失败!");
            }
            // The logo id starts as "0" and is then replaced by whatever Upload returns.
            string logoFileID = "0";

            #region 写入到UserUploadFile表
            UserUploadFile userUploadFile = new UserUploadFile();
            UserUploadFileInfo userUploadFileInfo = new UserUploadFileInfo();
            userUploadFile.UploadPath = ConfigurationManager.AppSettings["RestLogoPath"];
            userUploadFileInfo.UploadFile = uploadLogoFile;
            userUploadFileInfo.UserId = du.getUserID().ToString();

            // 检查上传文件类型和大小
            if (uploadLogoFile.HasFile)
            {
                if (sydania.Web.App_Code.Common.checkImgExt(uploadLogoFile.FileName.Trim()) == 0)
                {
                    dc.back("图片类型不允许上传！只允许上传以下类型图片：" + Global.GetApp("uploadImageFileExt") + "！");
                }

                // The configured size is in KB and is multiplied by 1024. For example, 200 gives a
                // limit of 204800.
                long sessionSize = long.Parse(Global.GetApp("RestMenuImageSize"));
                if (userUploadFile.GetFileSize(uploadLogoFile) > sessionSize * 1024)
                {
                    dc.back("图片大小超出限制！图片最大" + sessionSize.ToString() + "KB！");
                }
            }

            logoFileID = userUploadFile.Upload(userUploadFileInfo);
            #endregion


            #region 插入特色菜系
            IList<FoodModeInfo> IListFoodModeInfo = new List<FoodModeInfo>();
            // The last character, the trailing pipe, is dropped before splitting. An empty text
            // gives an empty array and therefore no cuisines.
            string valueStr = tbFoodMode.Text.Length > 0 ? tbFoodMode.Text.Substring(0, tbFoodMode.Text.Length - 1) : "";
            string[] valueList = valueStr.Length > 0 ? valueStr.Split('|') : new string[0];

            int tempRestId = int.Parse(hidRestID.Value);
            if (valueList.Length > 0)
            {
                for (int i = 0; i < valueList.Length; i++)
                {
                    FoodModeInfo foodModeInfo = new FoodModeInfo();
                    foodModeInfo.RestId = tempRestId;
                    foodModeInfo.FoodModeId = Convert.ToInt32(valueList[i]);
                    IListFoodModeInfo.Add(foodModeInfo);
                }
            }
            #endregion
            RestMapInfo RestMapInfo = new RestMapInfo();
            string RestMapStr = tbRestMapInfo.Text;
            // Only a value with exactly three parts, city, X and Y, fills the map info. Any other
            // shape leaves RestMapInfo at its defaults.
            string[] RestMapList = RestMapStr.Split('|');
            if (RestMapList.Length == 3)
            {
                RestMapInfo.MapCity = RestMapList[0];
                RestMapInfo.MapX = Convert.ToInt32(RestMapList[1]);
                RestMapInfo.MapY = Convert.ToInt32(RestMapList[2]);
            }

            RestInfo restInfo = new RestInfo();
            restInfo.RestId = int.Parse(hidRestID.Value);
            restInfo.Name = tbName.Text.Trim();
            restInfo.UserId = du.getUserID();
            // The area ids are parsed from the hidden value boxes, so each box must hold an
            // integer string.
            restInfo.ProvinceId = int.Parse(tbProvinceValue.Text);
            restInfo.CityId = int.Parse(tbCityValue.Text);
            restInfo.RegionId = int.Parse(tbRegionValue.Text);
            restInfo.ZoneId = int.Parse(tbZoneValue.Text);
            restInfo.ClassId = int.Parse(ddlClass.SelectedValue);
            restInfo.Address = tbAddress.Text.Trim();
            restInfo.LinkMan = tbLinkman.Text.Trim();
            restInfo.Phone = tbPhone.Text.Trim();
            restInfo.IntroInfo.Mobile = tbMobile.Text.Trim();
            if (chkColorMobile.Checked)
                restInfo.IntroInfo.ColorMobile = 1;
            else
                restInfo.IntroInfo.ColorMobile = 0;
            restInfo.IntroInfo.Fax = tbFax.Text.Trim();
            restInfo.IntroInfo.Expenditure = tbExp.Text.Trim();
            restInfo.FoodModeInfo = IListFoodModeInfo;
            restInfo.IsDeliver = int.Parse(ddlDeliverClass.SelectedValue);
            restInfo.ChainRelationId = int.Parse(tbChainRelation.Text);
            restInfo.LogoPhotoId = Convert.ToInt32(logoFileID);
            restInfo.LabelString = tbLabelString.Text.Trim();
            // The rich-text note and the agree text are passed through replaceBadStr before being
            // stored.
            restInfo.Note = dc.replaceBadStr(FCKNote.Value.Trim());
            restInfo.IntroInfo.Agree = dc.replaceBadStr(tbAgree.Text.Trim());
            restInfo.RestMapInfo = RestMapInfo;

            BLL.Rest rest = new BLL.Rest();

            int result = 0;
            // A result of -1 is reported as a failure. Any other result clears the cached GetInfo
            // entry for this id, so the next load reads fresh data.
            result = rest.AddInfo(restInfo);
            if(result == -1)
            {
                dc.locationSelf("提交失败，可能是该餐馆已经有人填写过！");
            }
            else
            {
                rest.ClearCacheForGetInfo(restInfo.RestId);
                dc.locationSelf("提交成功！");
            }
        }
        #endregion
    }
}
