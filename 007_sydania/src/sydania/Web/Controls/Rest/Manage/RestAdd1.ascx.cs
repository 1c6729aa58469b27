/*
 * Form for creating or editing a restaurant; editing is chosen by a positive restID in the query
 * string. On the first request Page_Load registers types with AjaxPro, stores restID in hidRestID
 * and calls initLoad. initLoad fills the cascading province/city/region/zone lists, the class list
 * and the food-mode checkboxes, wires client-side handlers and, when editing, loads the stored
 * restaurant into the controls. Selected values travel to the server through mirror text boxes:
 * tbProvinceValue and its siblings, tbFoodMode as "id|id|", and tbRestMapInfo as "city|x|y". On
 * submit saveData parses these, handles the logo upload, builds a RestInfo, saves it with
 * Rest.AddInfo and moves on to RestAdd2 or RestAdd3 depending on the delivery class.
 */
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
using sydania.Utility;
using System.Collections.Generic;
using sydania.DataProviders;


namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestAdd1 : System.Web.UI.UserControl
    {
        BLL.sydaniaUser du = new BLL.sydaniaUser();
        Utility.addMark wm = new Utility.addMark();
        BLL.SydaniaClass dc = new BLL.SydaniaClass();
        SqlDataport dp = new SqlDataport();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers these classes with AjaxPro so the page's client script can call their Ajax
            // methods without a postback.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Address));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Common));
            AjaxPro.Utility.RegisterTypeForAjax(typeof(BLL.Rest));

            // The setup runs only on the first request; on postbacks the controls keep their state
            // through view state and only the submit handler acts.
            if (!IsPostBack)
            {
                sydania.BLL.Rest restbll = new sydania.BLL.Rest();
                du.checkLogin();
                // A missing restID gives 0, which every later check treats as "create new".
                hidRestID.Value = Global.RequestInt("restID", 0).ToString();
                initLoad();
            }
        }

        private void initLoad()
        {
            // Guarantees a number for the int.Parse calls in cblFoodModeBind, the edit branch and
            // saveData.
            if (hidRestID.Value == "") hidRestID.Value = "0";
            string userString = "";
            userString = du.getUserID().ToString();
            ddlProvinceDatabind();
            sydania.BLL.SydaniaClass dc = new sydania.BLL.SydaniaClass();
            // Before the child lists are loaded, a new form starts with the province and city
            // whose value is "6" selected.
            dc.setDdlByValue(ddlProvince, "6");
            // The order matters: each child list is filled from its parent's SelectedValue, so
            // province must be set before cityLoad, city before regionLoad, and region before
            // zoneLoad.
            cityLoad();
            dc.setDdlByValue(ddlCity, "6");
            regionLoad();
            zoneLoad();
            classLoad();
            cblFoodModeBind();
            ddlChainRelationBind();
            rdbIsChainRelation0.Attributes.Add("onclick", "SetChainRelation()");
            rdbIsChainRelation1.Attributes.Add("onclick", "SetChainRelation()");
            cblFoodMode.Attributes.Add("onclick", "cblFoodModeClick()");
            ddlProvince.Attributes.Add("onchange", "provinceChanged(this)");
            ddlCity.Attributes.Add("onchange", "cityChanged(this)");
            ddlRegion.Attributes.Add("onchange", "regionChanged(this)");
            ddlZone.Attributes.Add("onchange", "zoneChanged(this)");
            // saveData reads the address from these text boxes, not from the dropdowns, so they
            // must start out holding the initial selection.
            tbProvinceValue.Text = ddlProvince.SelectedValue;
            tbCityValue.Text = ddlCity.SelectedValue;
            tbRegionValue.Text = ddlRegion.SelectedValue;
            tbZoneValue.Text = ddlZone.SelectedValue;
            uploadLogoFile.Attributes.Add("onchange", "viewFU()");
            // The "{0}" in the message label is replaced by the allowed image extensions from the
            // uploadImageFileExt app setting.
            lblUploadImgMsg.Text = lblUploadImgMsg.Text.Replace("{0}", sydania.Utility.Global.GetApp("uploadImageFileExt"));
            imgLogo.Attributes.Add("onload", "javascript:DrawImage(this,100,100)");
            ddlChainRelation.Attributes.Add("onchange", "ChainRelationChanged()");
            // Edit path: the stored restaurant overwrites the defaults set above.
            if (int.Parse(hidRestID.Value) > 0)
            {
                sydania.Model.RestInfo rInfo = new sydania.Model.RestInfo();
                sydania.BLL.Rest restbll = new sydania.BLL.Rest();
                rInfo = restbll.GetInfo(int.Parse(hidRestID.Value));
                tbName.Text= rInfo.Name;
                // Each stored address level is selected before the next level is reloaded,
                // repeating the cascade order so the child lists match the saved parent.
                dc.setDdlByValue(ddlProvince, rInfo.ProvinceId.ToString());
                cityLoad();
                dc.setDdlByValue(ddlCity, rInfo.CityId.ToString());
                regionLoad();
                dc.setDdlByValue(ddlRegion, rInfo.RegionId.ToString());
                zoneLoad();
                dc.setDdlByValue(ddlZone, rInfo.ZoneId.ToString());
                dc.setDdlByValue(ddlClass, rInfo.ClassId.ToString());
                tbAddress.Text = rInfo.Address;
                tbLinkman.Text = rInfo.LinkMan;
                tbPhone.Text = rInfo.Phone;
                tbMobile.Text = rInfo.IntroInfo.Mobile;
                if (rInfo.IntroInfo.ColorMobile == 1) chkColorMobile.Checked = true;
                else chkColorMobile.Checked = false;
                tbFax.Text = rInfo.IntroInfo.Fax;
                tbExp.Text = rInfo.IntroInfo.Expenditure;
                tbFoodMode.Text = "";
                // Each stored food-mode id is written followed by '|', so ids 2 and 5 give "2|5|";
                // saveData drops the final bar before splitting.
                if (rInfo.FoodModeInfo != null)
                {
                    for (int i = 0; i < rInfo.FoodModeInfo.Count; i++)
                    {
                        tbFoodMode.Text += rInfo.FoodModeInfo[i].FoodModeId.ToString() + "|";
                    }
                }
                dc.setDdlByValue(ddlDeliverClass, rInfo.IsDeliver.ToString());

                int rchainAmount = restbll.GetChainRelationAmount(0, rInfo.RestId);
                // With more than one chain relation the second radio button is checked, otherwise
                // the first.
                if (rchainAmount > 1)
                {
                    rdbIsChainRelation0.Checked = false;
                    rdbIsChainRelation1.Checked = true;
                }
                else
                {
                    rdbIsChainRelation0.Checked = true;
                    rdbIsChainRelation1.Checked = false;
                }

                // Puts the stored logo id into the URL template; the later replacement then finds
                // no "{0}" left and changes nothing.
                imgLogo.ImageUrl = imgLogo.ImageUrl.Replace("{0}", rInfo.LogoPhotoId.ToString());
                tbLabelString.Text = rInfo.LabelString;
                FCKNote.Value = rInfo.Note;
                tbAgree.Text = rInfo.IntroInfo.Agree;

                sydania.BLL.RestMap restmap = new sydania.BLL.RestMap();
                sydania.Model.RestMapInfo restMaporig = new sydania.Model.RestMapInfo();
                restMaporig = restmap.GetInfo(int.Parse(hidRestID.Value));

                // saveData reads this box as three '|'-separated parts; with no stored map the box
                // is left untouched.
                if (restMaporig != null)
                    tbRestMapInfo.Text = restMaporig.ToString();
            }
            // For a new restaurant the placeholder is still there, so the logo URL points at id 0.
            imgLogo.ImageUrl = imgLogo.ImageUrl.Replace("{0}", "0");
        }

        private void classLoad()
        {
            sydania.BLL.RestClass rbll1 = new sydania.BLL.RestClass();
            ddlClass.DataSource = rbll1.GetTable();
            ddlClass.DataValueField = "id";
            ddlClass.DataTextField = "name";
            ddlClass.DataBind();
        }

        private void ddlProvinceDatabind()
        {
            sydania.BLL.Address addbll = new sydania.BLL.Address();
            ddlProvince.DataSource = addbll.GetProvinceTable();
            ddlProvince.DataValueField = "id";
            ddlProvince.DataTextField = "name";
            ddlProvince.DataBind();
            // The "省" placeholder with value "0" is inserted after binding so that it sits at the
            // top; a value of 0 means no province is chosen.
            ddlProvince.Items.Insert(0, new ListItem("省", "0"));
        }

        /// <summary>
        /// Rebuilds the city list for the selected province; if the province value is 0 or the
        /// province list is empty, only the "城市" placeholder (value 0) remains.
        /// </summary>
        public void cityLoad()
        {
            ddlCity.Items.Clear();
            if (ddlProvince.Items.Count > 0)
            {
                // int.Parse on SelectedValue relies on every item value being numeric, which the
                // placeholders' "0" meet.
                if (int.Parse(ddlProvince.SelectedValue) > 0)
                {
                    sydania.BLL.Address addbll = new sydania.BLL.Address();
                    sydania.Model.AddressInfo addinfo = new sydania.Model.AddressInfo();
                    addinfo.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                    ddlCity.DataSource = addbll.GetCityTable(addinfo);
                    ddlCity.DataTextField = "name";
                    ddlCity.DataValueField = "id";
                    ddlCity.DataBind();
                }
            }
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
        }

        /// <summary>
        /// Same pattern one level down: regions of the selected city, with the "地区" placeholder at
        /// value 0.
        /// </summary>
        public void regionLoad()
        {
            ddlRegion.Items.Clear();
            if (ddlCity.Items.Count > 0)
            {
                if (int.Parse(ddlCity.SelectedValue) > 0)
                {
                    sydania.BLL.Address addbll = new sydania.BLL.Address();
                    sydania.Model.AddressInfo addinfo = new sydania.Model.AddressInfo();
                    addinfo.CityId = int.Parse(ddlCity.SelectedValue);
                    ddlRegion.DataSource = addbll.GetRegionTable(addinfo);
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }
            ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
        }

        /// <summary>
        /// Zones of the selected region, with the "片区" placeholder at value 0.
        /// </summary>
        public void zoneLoad()
        {
            ddlZone.Items.Clear();
            if (ddlRegion.Items.Count > 0)
            {
                if (int.Parse(ddlRegion.SelectedValue) > 0)
                {
                    sydania.BLL.Address addbll = new sydania.BLL.Address();
                    sydania.Model.AddressInfo addinfo = new sydania.Model.AddressInfo();
                    addinfo.RegionId = int.Parse(ddlRegion.SelectedValue);
                    ddlZone.DataSource = addbll.GetZoneTable(addinfo);
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            ddlZone.Items.Insert(0, new ListItem("片区", "0"));
        }

        /// <summary>
        /// Binds every food mode as a checkbox and emits a script array of their ids. When editing,
        /// it checks the boxes whose id appears in the restaurant's own food-mode table.
        /// </summary>
        public void cblFoodModeBind()
        {
            BLL.FoodMode fcbll = new BLL.FoodMode();
            DataTable fcTable = null;
            // The restaurant's own food modes are only fetched when editing; otherwise fcTable
            // stays null and no box is pre-checked.
            if (int.Parse(hidRestID.Value) > 0)
            {
                fcTable = fcbll.GetTable(int.Parse(hidRestID.Value));
            }
            DataTable fieldTable;
            fieldTable = fcbll.GetTable();
            cblFoodMode.DataSource = fieldTable;
            // Only DataTextField is set, so checkbox values are the names; the ids reach the
            // client through foodModeArray instead.
            cblFoodMode.DataTextField = "name";
            cblFoodMode.DataBind();

            string jsstr = "<script type='text/javascript'>";
            jsstr += "var foodModeArray = Array();\n";
            for (int i = 0; i < fieldTable.Rows.Count; i++)
            {
                // Index i lines up with cblFoodMode.Items[i] because both come from the same rows
                // in the same order; a row at index 0 with id 7 emits "foodModeArray[0]=7;".
                jsstr += String.Format("foodModeArray[{0}]={1};\n", i, fieldTable.Rows[i]["id"].ToString());
                if (fcTable != null && fieldTable != null)
                    if (dc.findValueInTable(fcTable, "id", fieldTable.Rows[i]["id"].ToString())) cblFoodMode.Items[i].Selected = true;
            }
            jsstr += "</script>";
            // The script is registered under the key "foodModeJs", so it is emitted once per page
            // even if this runs again.
            Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "foodModeJs", jsstr);
            cblFoodMode.Attributes.Add("onclick", "cblFoodModeClick()");
        }

        public void ddlChainRelationBind()
        {
            // Only the "选择餐馆" placeholder with value 0 is added; no other options are bound on the
            // server.
            ddlChainRelation.Items.Insert(0, new ListItem("选择餐馆", "0"));
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            saveData();
        }

        private void saveData()
        {
            BLL.SydaniaClass dc = new BLL.SydaniaClass();
            // For an existing restaurant, Rest.CheckManger is called with its id before anything
            // is read or saved.
            if (int.Parse(hidRestID.Value) > 0) new BLL.Rest().CheckManger(int.Parse(hidRestID.Value));
            // The name, the four address mirror boxes and the address must be non-blank; if any is
            // blank, the else branch calls dc.Location with a failure message.
            if (tbName.Text.Trim().Length > 0
                && tbProvinceValue.Text.Length > 0
                && tbCityValue.Text.Length > 0
                && tbRegionValue.Text.Length > 0
                && tbZoneValue.Text.Length > 0
                && tbAddress.Text.Trim().Length > 0
                )
            {
            }
            else {
                dc.Location("提交失败!");
            }
            // Stays "0" unless the upload call below returns another id.
            string logoImageID = "0";
            sydania.BLL.UserUploadFile userUploadFileBll = new BLL.UserUploadFile();
            sydania.Model.UserUploadFileInfo userUploadFileInfo = new sydania.Model.UserUploadFileInfo();
            string uploadAllowExt = System.Configuration.ConfigurationManager.AppSettings["uploadImageFileExt"];
            userUploadFileBll.UploadPath = System.Configuration.ConfigurationManager.AppSettings["RestLogoPath"];
            userUploadFileInfo.UploadFile = this.uploadLogoFile;
            userUploadFileInfo.UserId = du.getUserID().ToString();
            if (uploadLogoFile.HasFile)
            {
                if (App_Code.Common.checkImgExt(uploadLogoFile.FileName.Trim()) == 0)
                {
                    dc.back("图片类型不允许上传！只允许上传以下类型图片：" + sydania.Utility.Global.GetApp("uploadImageFileExt") + "！");
                }

                // The limit is configured in KB; a setting of 200 allows up to 200 × 1024 = 204800
                // bytes.
                long maxFileSize = long.Parse(Global.GetApp("RestMenuImageSize"));
                if (userUploadFileBll.GetFileSize(uploadLogoFile) > maxFileSize * 1024)
                {

                    dc.back("图片大小超出限制！图片最大" + maxFileSize.ToString() + "KB！");
                }
            }

            // Upload is called whether or not a file was chosen, and its string result becomes
            // LogoPhotoId through Convert.ToInt32 below.
            logoImageID = userUploadFileBll.Upload(userUploadFileInfo);
            IList<sydania.Model.FoodModeInfo> listOfFoodModeInfo = new List<sydania.Model.FoodModeInfo>();
            if (tbFoodMode.Text.Length > 0)
            {
                // Removes the trailing '|' written by initLoad or the client: "2|5|" becomes "2|5"
                // and splits into "2" and "5", each becoming a FoodModeInfo for this restaurant.
                string fodamodestring = tbFoodMode.Text.Substring(0, tbFoodMode.Text.Length - 1);
                string[] fodamodearray;
                fodamodearray = fodamodestring.Split(new char[] { '|' });
                int restid = int.Parse(hidRestID.Value);
                if (fodamodearray.Length > 0)
                {
                    for (int i = 0; i < fodamodearray.Length; i++)
                    {
                        sydania.Model.FoodModeInfo fomainfo = new sydania.Model.FoodModeInfo();
                        fomainfo.RestId = restid;
                        fomainfo.FoodModeId = Convert.ToInt32(fodamodearray[i]);
                        listOfFoodModeInfo.Add(fomainfo);
                    }
                }

            }
            // restmap
            sydania.Model.RestMapInfo restMap = new sydania.Model.RestMapInfo();
            string restMapString = tbRestMapInfo.Text;
            string[] restMapArray = restMapString.Split(new char[] { '|' });
            // Map data is used only when there are exactly three parts, as in "city|120|45" giving
            // MapX 120 and MapY 45; any other shape leaves restMap with its defaults.
            if (restMapArray.Length == 3)
            {
                restMap.MapCity = restMapArray[0];
                restMap.MapX = Convert.ToInt32(restMapArray[1]);
                restMap.MapY = Convert.ToInt32(restMapArray[2]);
            }

            // 操作rest
            sydania.Model.RestInfo restinfo = new sydania.Model.RestInfo();
            // A RestId of 0 marks a new restaurant; a positive id saves over the one being edited.
            restinfo.RestId = int.Parse(hidRestID.Value);
            restinfo.Name = dc.replaceBadStr(tbName.Text.Trim());
            restinfo.UserId = du.getUserID();
            // The address ids come from the mirror text boxes; int.Parse throws if one holds text
            // that is not a number.
            restinfo.ProvinceId = int.Parse(tbProvinceValue.Text);
            restinfo.CityId = int.Parse(tbCityValue.Text);
            restinfo.RegionId = int.Parse(tbRegionValue.Text);
            restinfo.ZoneId = int.Parse(tbZoneValue.Text);
            restinfo.ClassId = int.Parse(ddlClass.SelectedValue);
            restinfo.Address = dc.replaceBadStr(tbAddress.Text.Trim());
            restinfo.LinkMan = dc.replaceBadStr(tbLinkman.Text.Trim());
            restinfo.Phone = dc.replaceBadStr(tbPhone.Text.Trim());
            restinfo.IntroInfo.Mobile = dc.replaceBadStr(tbMobile.Text.Trim());
            if (chkColorMobile.Checked) restinfo.IntroInfo.ColorMobile = 1;
            else restinfo.IntroInfo.ColorMobile = 0;
            restinfo.IntroInfo.Fax = dc.replaceBadStr(tbFax.Text.Trim());
            restinfo.IntroInfo.Expenditure = dc.replaceBadStr(tbExp.Text.Trim());
            restinfo.FoodModeInfo = listOfFoodModeInfo;
            restinfo.IsDeliver = int.Parse(ddlDeliverClass.SelectedValue);
            // The chain relation id is parsed from the tbChainRelation text box rather than from
            // ddlChainRelation.
            restinfo.ChainRelationId = int.Parse(tbChainRelation.Text);
            restinfo.LogoPhotoId = Convert.ToInt32(logoImageID);
            restinfo.LabelString = dc.replaceBadStr(tbLabelString.Text.Trim());
            restinfo.Note = dc.replaceBadStr(FCKNote.Value.Trim());
            restinfo.IntroInfo.Agree = dc.replaceBadStr(tbAgree.Text.Trim());
            restinfo.RestMapInfo = restMap;

            sydania.BLL.Rest restbll = new sydania.BLL.Rest();
            int restID = 0;

            restID = restbll.AddInfo(restinfo);
            // Rest.AddInfo returning -1 is treated as a failed save, and the message suggests the
            // restaurant was already filled in by someone.
            if (restID == -1)
            {
                dc.locationSelf("提交失败，可能是该餐馆已经有人填写过！");
            }
            else
            {
                // A delivery class above 0 leads to RestAdd2, otherwise to RestAdd3. Edits
                // redirect straight away, while new restaurants go through dc.location with a
                // success message and the target URL.
                if (int.Parse(ddlDeliverClass.SelectedValue) > 0)
                {
                    if (int.Parse(hidRestID.Value) > 0)
                    {
                        Response.Redirect("/rest/Manage/RestAdd2.aspx?restId=" + restID);
                    }
                    else
                    {
                        dc.location("您的餐馆已经创建成功！", "/rest/Manage/RestAdd2.aspx?restId=" + restID);
                    }


                }
                else
                {
                    if (int.Parse(hidRestID.Value) > 0)
                    {
                        Response.Redirect("/rest/Manage/RestAdd3.aspx?restId=" + restID);
                    }
                    else
                    {
                        dc.location("您的餐馆已经创建成功！", "/rest/Manage/RestAdd3.aspx?restId=" + restID);
                    }

                }
            }
        }
    }
}
