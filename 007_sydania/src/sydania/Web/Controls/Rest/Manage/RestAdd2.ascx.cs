/*
 * Second step of editing a restaurant's delivery settings. On first load, Page_Load reads restID
 * and calls CheckManger. When the restaurant has IsDeliver 0, it hides tblRest and shows lblMsg;
 * otherwise initLoad fills every list and, for a positive id, replaces the defaults with stored
 * values. The address dropdowns cascade province, city, region, zone, and each level is rebuilt
 * from its parent's selected value, so a value must be set before the next level loads. Delivery
 * times, business times and served areas travel in pipe-terminated text boxes. saveData splits
 * them into model objects, calls UpdateMainInfo and, on success, redirects to the delivery-area
 * step.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using Ajax;
using AjaxPro;
using System.Data;
using sydania.Web.App_Code;

namespace sydania.Web.Controls.Rest.Manage
{
    public partial class RestAdd2 : System.Web.UI.UserControl
    {
        private sydaniaUser du = new sydaniaUser();
        private SydaniaClass dc = new SydaniaClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs outside the IsPostBack check, so the AjaxPro client proxy for App_Code
            // Address is emitted on every request, postbacks included.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Address));
            if (!this.IsPostBack)
            {
                du.checkLogin();
                // The id is kept in lblID, and every later method and both button handlers parse
                // it from there.
                lblID.Text = Global.RequestInt("restID");

                sydania.BLL.Rest bll = new sydania.BLL.Rest();
                // CheckManger runs before anything is read or shown; int.Parse throws if restID is
                // not numeric text.
                bll.CheckManger(int.Parse(lblID.Text));

                RestInfo infoT = new RestInfo();
                infoT = bll.GetInfo(int.Parse(lblID.Text));
                // A restaurant with IsDeliver 0 gets only the message, and none of the lists are
                // bound.
                if (infoT.IsDeliver == 0)
                {
                    tblRest.Visible = false;
                    lblMsg.Visible = true;
                }
                else
                    initLoad();

            }
        }

        #region 共用方法
        /// <summary>
        /// Defaults come first, so a restaurant with nothing stored still has one delivery range
        /// and one business range. The stored-data branch below then replaces them.
        /// </summary>
        private void initLoad()
        {
            string sUserID = "";
            sUserID = du.getUserID().ToString();          
            // Each list entry is mirrored in its text box with a trailing '|'. One range gives
            // "11.00-13.00|", which saveData trims and splits back into one item.
            lbDeliverTime.Items.Add(new ListItem("11.00-13.00"));
            tbDeliverTime.Text = "11.00-13.00|";
            BusinessTime_row.Items.Add(new ListItem("9.00-19.00"));
            tbBusinessTime_row.Text = "9.00-19.00|";
            // Order matters because each load method reads the parent dropdown's SelectedValue.
            // Selecting "6" for province before cityLoad makes cityLoad bind that province's
            // cities.
            ddlProvinceDatabind();
            SydaniaClass dc = new SydaniaClass();
            dc.setDdlByValue(ddlProvince, "6");
            cityLoad();
            dc.setDdlByValue(ddlCity, "6");
            regionLoad();
            // zoneLoad and BuildingClassBind must run before lbAreaBind, which parses the selected
            // values of ddlZone and ddlBuildingClass.
            zoneLoad();
            BuildingClassBind();
            
            // The state argument reaches AddressInfo.AreaState as text: 1 feeds lbArea and 0 feeds
            // lbAreaNoChecked.
            lbAreaBind(lbArea,1);
            lbAreaBind(lbAreaNoChecked, 0);

            // An empty id is treated as 0, which skips the stored-data branch and keeps the
            // defaults.
            if (lblID.Text == "")
                lblID.Text = "0";
            if (int.Parse(lblID.Text) > 0)
            {
                RestInfo infoT = new RestInfo();
                sydania.BLL.Rest bll = new sydania.BLL.Rest();
                infoT = bll.GetInfo(int.Parse(lblID.Text));

                lblRestName.Text = infoT.Name;
                dc.setDdlByValue(ddlReserveDays,infoT.ReserveDays.ToString());
                // Only modes 0 and 1 map to a radio button; any other stored value leaves both
                // buttons as the markup renders them.
                if (infoT.ReserveMenuMode == 0)
                {
                    rdbReserveMenuMode0.Checked = true;
                    rdbReserveMenuMode1.Checked = false;
                }  
                else if (infoT.ReserveMenuMode == 1)
                {
                    rdbReserveMenuMode0.Checked = false;
                    rdbReserveMenuMode1.Checked = true;
                }   

                tbUpdateCyc.Text = infoT.IntroInfo.UpdateCyc;               
                // Replaces the default delivery range with the stored rows; lbDeliverTimeBind
                // restores the default when the stored table is empty.
                lbDeliverTimeBind();
                // Stored business times replace the default range, so a save keeps them.
                sydania.Model.Shop.ShopBusinessTimeinfo btInfo = new sydania.Model.Shop.ShopBusinessTimeinfo();
                btInfo.ShopId = int.Parse(lblID.Text);
                DataTable dtBT = new sydania.BLL.Shop.ShopState().GetShopBusinessTimeTableList(btInfo);
                // Only a non-empty result replaces the default, so with no stored rows
                // "9.00-19.00|" stays.
                if (dtBT != null && dtBT.Rows.Count > 0)
                {
                    BusinessTime_row.Items.Clear();
                    tbBusinessTime_row.Text = "";
                    for (int i = 0; i < dtBT.Rows.Count; i++)
                    {
                        BusinessTime_row.Items.Add(new ListItem(dtBT.Rows[i]["spantime"].ToString()));
                        // List items keep the stored text, while the text box gets colons turned
                        // into dots. A stored "9:00-19:00" is shown as is and carried as
                        // "9.00-19.00|", matching the dotted default.
                        tbBusinessTime_row.Text += dtBT.Rows[i]["spantime"].ToString().Replace(":", ".") + "|";
                    }
                }
                tbResponseTime.Text = infoT.ResponseTime;
                tbDeliverMoney.Text = infoT.IntroInfo.DeliverMoney;
                tbSenderAmount.Text = infoT.IntroInfo.SenderAmount.ToString();
                tbDeliverArea.Text =  infoT.IntroInfo.DeliverArea;
                tbDeliverNote.Value = infoT.IntroInfo.DeliverNote;

                // This repeats the cascade with the stored ids. Each setDdlByValue comes before
                // the next level's load, so every child list belongs to the stored parent.
                dc.setDdlByValue(ddlProvince, infoT.ProvinceId.ToString());
                cityLoad();
                dc.setDdlByValue(ddlCity, infoT.CityId.ToString());
                regionLoad();
                dc.setDdlByValue(ddlRegion, infoT.RegionId.ToString());
                zoneLoad();
                dc.setDdlByValue(ddlZone, infoT.ZoneId.ToString());

                // Runs inside the positive-id branch because RestAreaBind parses lblID to fetch
                // the assigned areas.
                RestAreaBind();
            }


            // Attaches the named script functions as each dropdown's onchange handler.
            ddlProvince.Attributes.Add("onchange", "provinceChanged(this)");
            ddlCity.Attributes.Add("onchange", "cityChanged(this)");
            ddlRegion.Attributes.Add("onchange", "regionChanged(this)");
            ddlZone.Attributes.Add("onchange", "zoneChanged(this)");
            ddlBuildingClass.Attributes.Add("onchange", "buildingClassChanged()");

            // Copies the final selections into the text boxes. After the stored-data branch they
            // hold the stored ids; otherwise they hold the preset "6" or the placeholder "0".
            tbProvinceValue.Text = ddlProvince.SelectedValue;
            tbCityValue.Text = ddlCity.SelectedValue;
            tbRegionValue.Text = ddlRegion.SelectedValue;
            tbZoneValue.Text = ddlZone.SelectedValue;
        }

        /// <summary>
        /// Provinces are bound, then a placeholder with value "0" is put first, so cityLoad can
        /// always parse SelectedValue.
        /// </summary>
        private void ddlProvinceDatabind()
        {
            sydania.BLL.Address bll = new sydania.BLL.Address();
            this.ddlProvince.DataSource = bll.GetProvinceTable();
            this.ddlProvince.DataValueField = "id";
            this.ddlProvince.DataTextField = "name";
            this.ddlProvince.DataBind();
            this.ddlProvince.Items.Insert(0, new ListItem("省", "0"));
        }

        /// <summary>
        /// 城市绑定
        /// </summary>
        public void cityLoad()
        {
            // The list is cleared first and the "0" placeholder is always inserted, so the list
            // keeps an item even when no province is chosen. For example, province "0" leaves only
            // the placeholder here, and region and zone then end with only theirs.
            ddlCity.Items.Clear();
            if (ddlProvince.Items.Count > 0)
            {
                if (int.Parse(ddlProvince.SelectedValue) > 0)
                {
                    sydania.BLL.Address bll = new sydania.BLL.Address();
                    sydania.Model.AddressInfo info = new sydania.Model.AddressInfo();
                    
                    info.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                    ddlCity.DataSource = bll.GetCityTable(info);
                    ddlCity.DataTextField = "name";
                    ddlCity.DataValueField = "id";
                    ddlCity.DataBind();
                }
            }
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
        }

        /// <summary>
        /// 城市地区绑定
        /// </summary>
        public void regionLoad()
        {
            // Follows cityLoad's pattern keyed on CityId; a city of "0" yields only the
            // placeholder.
            ddlRegion.Items.Clear();
            if (ddlCity.Items.Count > 0)
            {
                if (int.Parse(ddlCity.SelectedValue) > 0)
                {
                    sydania.BLL.Address bll = new sydania.BLL.Address();
                    sydania.Model.AddressInfo info = new sydania.Model.AddressInfo();
                    info.CityId = int.Parse(ddlCity.SelectedValue);
                    ddlRegion.DataSource = bll.GetRegionTable(info);
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }
            ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
        }

        /// <summary>
        /// 城市片区绑定
        /// </summary>
        public void zoneLoad()
        {
            // Same pattern keyed on RegionId. The zone placeholder means lbAreaBind gets ZoneId 0
            // when no region is chosen.
            ddlZone.Items.Clear();
            if (ddlRegion.Items.Count > 0)
            {
                if (int.Parse(ddlRegion.SelectedValue) > 0)
                {
                    sydania.BLL.Address bll = new sydania.BLL.Address();
                    sydania.Model.AddressInfo info = new sydania.Model.AddressInfo();
                    info.RegionId = int.Parse(ddlRegion.SelectedValue);
                    ddlZone.DataSource = bll.GetZoneTable(info);
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            ddlZone.Items.Insert(0, new ListItem("片区", "0"));
        }

        /// <summary>
        /// Loads the stored delivery ranges into the list and rebuilds tbDeliverTime from them.
        /// When the table exists but gives no text, the 11.00-13.00 default is restored. A null
        /// table leaves both the list and the text box empty, and the required-field check in
        /// saveData then stops the save.
        /// </summary>
        public void lbDeliverTimeBind()
        {
            tbDeliverTime.Text = "";
            lbDeliverTime.Items.Clear();
            sydania.BLL.DeliverTime bll = new sydania.BLL.DeliverTime();
            DataTable dtT = bll.GetTable(int.Parse(lblID.Text));
            lbDeliverTime.DataSource = dtT;
            lbDeliverTime.DataTextField = "deliverTimeS";
            lbDeliverTime.DataValueField = "deliverTimeS";
            lbDeliverTime.DataBind();
            if (dtT != null)
            {
                for (int i = 0; i < dtT.Rows.Count; i++)
                {
                    // Two rows "10.00-12.00" and "17.00-19.00" give "10.00-12.00|17.00-19.00|".
                    tbDeliverTime.Text += dtT.Rows[i]["deliverTimeS"].ToString() + "|";
                }
                if (tbDeliverTime.Text.Trim().Length == 0)
                {
                    lbDeliverTime.Items.Clear();
                    lbDeliverTime.Items.Add(new ListItem("11.00-13.00"));
                    tbDeliverTime.Text = "11.00-13.00|";
                }
            }
        }


        /// <summary>
        /// 建筑分类绑定
        /// </summary>
        public void BuildingClassBind()
        {
            // No placeholder is added here, so lbAreaBind's int.Parse of the selected value needs
            // this table to have at least one row.
            sydania.BLL.BuildingClass bll = new sydania.BLL.BuildingClass();
            DataTable dInfo = bll.GetTable();
            ddlBuildingClass.DataSource = dInfo;
            ddlBuildingClass.DataTextField = "name";
            ddlBuildingClass.DataValueField = "id";
            ddlBuildingClass.DataBind();
        }


        /// <summary>
        /// Filters the area table by the current zone, building class and state, and gives the list
        /// box that source with name as text and id as value.
        /// </summary>
        public void lbAreaBind(ListBox lb,int state)
        {
            sydania.BLL.Address bll = new sydania.BLL.Address();
            sydania.Model.AddressInfo info = new sydania.Model.AddressInfo();
            info.ZoneId = int.Parse(ddlZone.SelectedValue);
            info.AreaClassId = int.Parse(ddlBuildingClass.SelectedValue);
            info.AreaState = state.ToString();
            DataTable dtT = bll.GetAreaTable(info);
            lb.DataSource = dtT;
            lb.DataTextField = "name";
            lb.DataValueField = "id";            
        }

        /// <summary>
        /// Shows the areas already assigned to the restaurant and rebuilds tbRestArea as
        /// pipe-terminated ids. For example, ids 12 and 15 give "12|15|".
        /// </summary>
        public void RestAreaBind()
        {
            sydania.BLL.Rest bll = new sydania.BLL.Rest();
            DataTable dtT = bll.GetRestAreaByRestId(int.Parse(lblID.Text));
            lbRestArea.DataSource = dtT;
            lbRestArea.DataTextField = "name";
            lbRestArea.DataValueField = "id";
            lbRestArea.DataBind();
            tbRestArea.Text = "";
            if (dtT != null)
            {
                for (int i = 0; i < dtT.Rows.Count; i++)
                {
                    tbRestArea.Text += dtT.Rows[i]["id"].ToString() + "|";
                }
            }
        } 
        #endregion

        protected void btnPrev_Click(object sender, EventArgs e)
        {
            // Returns to the first step with the same restID.
            Response.Redirect("RestAdd1.aspx?restID=" + lblID.Text);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            saveData();
        }

        #region 数据存储
        /// <summary>
        /// Checks the required text boxes, turns the pipe lists into model objects, fills RestInfo
        /// from the form and saves through UpdateMainInfo.
        /// </summary>
        private void saveData()
        {
            SydaniaClass dc = new SydaniaClass();
            // When a required field is empty, the failure message is shown and nothing is parsed
            // or saved.
            if (tbUpdateCyc.Text.Trim().Length > 0 && tbDeliverTime.Text.Trim().Length > 0 && tbDeliverMoney.Text.Trim().Length > 0 && tbSenderAmount.Text.Trim().Length > 0 && tbBusinessTime_row.Text.Trim().Length > 0)
            {
            }
            else
            {
                // tbRestArea, tbResponseTime, tbDeliverArea and the note are not among the boxes
                // that must be non-empty.
                dc.Location("提交失败!");
                return;
            }

            RestInfo rInfo = new RestInfo();
            DeliverTimeInfo[] dtRows = null;

            if (tbDeliverTime.Text.Trim().Length > 0)
            {
                // The trailing '|' is dropped before splitting, so "11.00-13.00|" yields one
                // element rather than one plus an empty string.
                string waitName = (tbDeliverTime.Text.Substring(0, tbDeliverTime.Text.Length - 1));
                string[] waitNameReal = waitName.Split('|');

                dtRows = new DeliverTimeInfo[waitNameReal.Length];
                if (waitNameReal.Length > 0)
                {
                    for (int i = 0; i < waitNameReal.Length; i++)
                    {
                        dtRows[i] = new DeliverTimeInfo();
                        dtRows[i].DeliverTimeS = waitNameReal[i];
                    }
                }
            }

            sydania.Model.Shop.ShopBusinessTimeinfo[] dtBusinessTime = null;
            if (tbBusinessTime_row.Text.Trim().Length > 0)
            {
                // Same trim-and-split as for delivery times. "9.00-19.00|10.00-12.00|" gives two
                // ShopBusinessTimeinfo with Businesstimes "9.00-19.00" and "10.00-12.00".
                string sTime = tbBusinessTime_row.Text.Substring(0, tbBusinessTime_row.Text.Length - 1);
                string[] sTimeArr = sTime.Split('|');
                dtBusinessTime = new sydania.Model.Shop.ShopBusinessTimeinfo[sTimeArr.Length];
                if (sTimeArr.Length > 0)
                {
                    for (int i = 0; i < sTimeArr.Length; i++)
                    {
                        dtBusinessTime[i] = new sydania.Model.Shop.ShopBusinessTimeinfo();
                        dtBusinessTime[i].Businesstimes = sTimeArr[i];
                    }
                }
            } 

            IList<sydania.Model.AreaInfo> listAreaInfo = null;
            // Areas are optional: an empty tbRestArea skips this block and leaves rInfo.AreaInfo
            // unassigned.
            if (tbRestArea.Text.Length > 0)
            {
                string areaTextT = tbRestArea.Text.Substring(0, tbRestArea.Text.Length - 1);
                string[] areaValue = areaTextT.Split('|');
                listAreaInfo = new List<sydania.Model.AreaInfo>();
                if (areaValue.Length > 0)
                {
                    for (int i = 0; i < areaValue.Length; i++)
                    {
                        AreaInfo areaInfoT = new AreaInfo();
                        // Area ids stay strings, so "12|15|" becomes two AreaInfo with AreaId "12"
                        // and "15".
                        areaInfoT.AreaId = areaValue[i];
                        listAreaInfo.Add(areaInfoT);
                    }
                }
                rInfo.AreaInfo = listAreaInfo;
            }

            rInfo.RestId = int.Parse(lblID.Text);
            rInfo.IntroInfo.UpdateCyc = tbUpdateCyc.Text.Trim();
            rInfo.DeliverTime = dtRows;
            rInfo.BusinessTimes = dtBusinessTime;
            rInfo.ReserveDays = Convert.ToInt32(ddlReserveDays.SelectedValue) ;
            // If neither radio button is checked, ReserveMenuMode is not assigned.
            if(rdbReserveMenuMode0.Checked)
                rInfo.ReserveMenuMode =0;
            else if(rdbReserveMenuMode1.Checked)
                rInfo.ReserveMenuMode =1;
            rInfo.IntroInfo.DeliverMoney = tbDeliverMoney.Text.Trim();
            rInfo.IntroInfo.DeliverArea = tbDeliverArea.Text.Trim();
            rInfo.IntroInfo.DeliverNote = tbDeliverNote.Value.Trim();
            // int.Parse throws on non-numeric text; the emptiness check above only ensures the box
            // is not blank.
            rInfo.IntroInfo.SenderAmount = int.Parse(tbSenderAmount.Text.Trim());
            rInfo.ResponseTime = tbResponseTime.Text.Trim();

            sydania.BLL.Rest rBll = new sydania.BLL.Rest();
            int iResult = 0;
            Global.AlertMessage("dfdf");

            iResult = rBll.UpdateMainInfo(rInfo);

            // -1 is the only result treated as failure. Any other result calls
            // ClearCacheForGetInfo for this id and then redirects to the delivery-area step.
            if (iResult == -1)
            {
                dc.Location("提交失败!");
            }
            else
            {
                rBll.ClearCacheForGetInfo(rInfo.RestId);
                Response.Redirect("RestDeliveryAreaAdd.aspx?restID=" + rInfo.RestId.ToString());
            }
        } 
        #endregion
    }
}
