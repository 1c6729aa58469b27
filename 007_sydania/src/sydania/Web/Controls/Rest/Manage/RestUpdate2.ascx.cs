/*
 * Edits the delivery settings of a restaurant that offers delivery. On first load it checks the
 * login and the management rights for the restID query value, then fills the form from stored
 * restaurant data. On submit, saveData writes the form back. Delivery times, business times and
 * served areas move between page and server as text boxes holding entries that each end in '|',
 * which the *Bind methods write and saveData splits. The province, city, region and zone lists
 * form a cascade in which each loader reads its parent's SelectedValue, so they must run in that
 * order.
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
using sydania.BLL;

namespace sydania.Web.Controls.Rest.Manage
{
    /// <summary>
    /// host:快餐送餐 / RestUpdate2、3 编辑送餐配送...、其他设置
    /// </summary>
    public partial class RestUpdate2 : System.Web.UI.UserControl
    {
        sydaniaUser du = new sydaniaUser();
        SydaniaClass dc = new SydaniaClass();

        protected void Page_Load(object sender, EventArgs e)
        {

            // Sits outside the IsPostBack check, so the Address type is registered for AjaxPro on
            // every request, postbacks included.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(sydania.Web.App_Code.Address));

            if (!IsPostBack)
            {
                du.checkLogin();

                // The id is kept as text in lblID, and every later use parses it with int.Parse,
                // so it must be numeric; saveData reads it back from the same label.
                lblID.Text = sydania.Utility.Global.RequestInt("restID");

                sydania.BLL.Rest bll = new sydania.BLL.Rest();
                // Runs before any restaurant data is read, so the management check on this id
                // comes first.
                bll.CheckManger(int.Parse(lblID.Text));

                sydania.Model.RestInfo r = new sydania.Model.RestInfo();
                r = bll.GetInfo(int.Parse(lblID.Text));
                // An IsDeliver of 0 hides the form table and shows the message label instead, and
                // none of the loaders run.
                if (r.IsDeliver == 0)
                {
                    //如果此酒楼不是送餐服务供应商，则提示信息。
                    tblRest.Visible = false;
                    lblMsg.Visible = true;
                }
                else
                {
                    // initLoad fills in defaults and stored values; lbBusinessTime runs after it
                    // and replaces the default business-time entry with the stored rows.
                    initLoad();
                    lbBusinessTime();
                }              
            }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void initLoad()
        {
            string userid = "";
            userid = du.getUserID().ToString();
            // Default delivery slot. The text box mirrors the list box as entries that each end in
            // '|', which is the format saveData splits.
            lbDeliverTime.Items.Add(new ListItem("11.00-13.00"));
            tbDeliverTime.Text = "11.00-13.00|";

            // Default business hours in the same '|'-terminated form; lbBusinessTime replaces them
            // after initLoad returns.
            BusinessTime_row.Items.Add(new ListItem("9.00-19.00"));
            tbBusinessTime_row.Text = "9.00-19.00|";

            //加载省市区（服务区域）、附近商务区、切换地址按钮（半同步 直接加载）
            this.ddlProvinceDatabind();

            SydaniaClass dc = new SydaniaClass();
            // Value 6 is passed for province and then for city between the loads, because cityLoad
            // and regionLoad read the parent list's SelectedValue, so each parent must be set
            // before its child is rebuilt.
            dc.setDdlByValue(ddlProvince, "6");

            cityLoad();
            dc.setDdlByValue(ddlCity, "6");

            regionLoad();
            zoneLoad();

            //加载建筑物
            BuildingClassBind();
            ///加载送餐范围 被选中区域（lbArea）和未选中区域（lbAreaNoChecked）
            lbAreaBind(lbArea, 1);
            // lbArea gets state 1 and this list gets state 0. Both queries use the currently
            // selected zone and building class, which is why BuildingClassBind runs before them.
            lbAreaBind(lbAreaNoChecked, 0);
            //restid如果大于0，编辑值
            if (lblID.Text == "") lblID.Text = "0";
            // For an existing restaurant the defaults above are overwritten with stored values;
            // with id 0 they stay as set.
            if (int.Parse(lblID.Text) > 0)
            {
                sydania.Model.RestInfo r = new sydania.Model.RestInfo();
                sydania.BLL.Rest bll = new sydania.BLL.Rest();
                r = bll.GetInfo(int.Parse(lblID.Text));

                lblRestName.Text = r.Name;
                //ddlReserveDays
                dc.setDdlByValue(ddlReserveDays, r.ReserveDays.ToString());
                //rdbReserveMenuMode
                if (r.ReserveMenuMode == 0)
                {
                    // A ReserveMenuMode of 0 or 1 checks the matching radio button; any other
                    // value leaves both buttons untouched.
                    rdbReserveMenuMode0.Checked = true;
                    rdbReserveMenuMode1.Checked = false;
                }
                else if (r.ReserveMenuMode == 1)
                {
                    rdbReserveMenuMode0.Checked = false;
                    rdbReserveMenuMode1.Checked = true;
                }
                tbUpdateCyc.Text = r.IntroInfo.UpdateCyc;
                //lbDeliverTime
                lbDeliverTimeBind();
                tbResponseTime.Text = r.ResponseTime;
                //tbDeliverMoney
                tbDeliverMoney.Text = r.IntroInfo.DeliverMoney;
                //tbSenderAmount
                tbSenderAmount.Text = r.IntroInfo.SenderAmount.ToString();
                //tbDeliverArea
                tbDeliverArea.Text = r.IntroInfo.DeliverArea;
                //tbDeliverNote
                tbDeliverNote.Value = r.IntroInfo.DeliverNote;
                //切换地区
                dc.setDdlByValue(ddlProvince, r.ProvinceId.ToString());
                // Rebuilds the cascade with the stored ids. Each setDdlByValue call works on the
                // list that the loader just before it rebuilt, so the order must be province,
                // city, region, zone.
                cityLoad();
                dc.setDdlByValue(ddlCity,r.CityId.ToString());
                regionLoad();
                dc.setDdlByValue(ddlRegion, r.RegionId.ToString());
                zoneLoad();
                dc.setDdlByValue(ddlZone, r.ZoneId.ToString());
                RestAreaBind();
            }
            else
            {
                //新加的送餐时间，设置下默认值
                if (tbDeliverTime.Text.Trim().Length == 0)
                {
                    lbDeliverTime.Items.Clear();
                    lbDeliverTime.Items.Add(new ListItem("11.00-13.00"));
                    tbDeliverTime.Text = "11.00-13.00|";
                }
            }

            // The client-side handlers named here must exist in the page script. Each one receives
            // its list, except the building-class handler, which takes no argument.
            ddlProvince.Attributes.Add("onchange", "provinceChanged(this)");
            ddlCity.Attributes.Add("onchange", "cityChanged(this)");
            ddlRegion.Attributes.Add("onchange", "regionChanged(this)");
            ddlZone.Attributes.Add("onchange", "zoneChanged(this)");
            ddlBuildingClass.Attributes.Add("onchange", "buildingClassChanged()");
            // Copies the selected ids that remain after all loading into text boxes, so they match
            // what the lists show.
            tbProvinceValue.Text = ddlProvince.SelectedValue;
            tbCityValue.Text = ddlCity.SelectedValue;
            tbRegionValue.Text = ddlRegion.SelectedValue;
            tbZoneValue.Text = ddlZone.SelectedValue;
        }

        /// <summary>
        /// 加载省市区（服务区域）
        /// </summary>
        private void ddlProvinceDatabind()
        {
            // Binds all provinces and puts a placeholder with value 0 at the top; the child
            // loaders treat 0 as nothing selected.
            Address address = new Address();
            ddlProvince.DataSource = address.GetProvinceTable();
            ddlProvince.DataValueField = "id";
            ddlProvince.DataTextField = "name";
            ddlProvince.DataBind();
            ddlProvince.Items.Insert(0, new ListItem("省", "0"));
        }

        public void cityLoad()
        {
            // Always rebuilt from scratch and always ends with placeholder 0 at index 0. Cities
            // are fetched only when a province above 0 is selected. For example, province 0 leaves
            // just the placeholder, which in turn makes regionLoad and zoneLoad leave only their
            // placeholders.
            ddlCity.Items.Clear();
            if (ddlProvince.Items.Count > 0)
            {
                if (int.Parse(ddlProvince.SelectedValue) > 0)
                {
                    Address address = new Address();
                    sydania.Model.AddressInfo ai = new global::sydania.Model.AddressInfo();
                    ai.ProvinceId = int.Parse(ddlProvince.SelectedValue);
                    ddlCity.DataSource = address.GetCityTable(ai);
                    ddlCity.DataTextField = "name";
                    ddlCity.DataValueField = "id";
                    ddlCity.DataBind();
                }
            }
            ddlCity.Items.Insert(0, new ListItem("城市", "0"));
        }

        public void regionLoad()
        {
            // Same pattern one level down: filtered by the selected city id, with placeholder 0
            // inserted after binding.
            ddlRegion.Items.Clear();
            if (ddlCity.Items.Count > 0)
            {
                if (int.Parse(ddlCity.SelectedValue) > 0)
                {
                    Address address = new Address();
                    sydania.Model.AddressInfo ai = new global::sydania.Model.AddressInfo();
                    ai.CityId = int.Parse(ddlCity.SelectedValue);
                    ddlRegion.DataSource = address.GetRegionTable(ai);
                    ddlRegion.DataTextField = "name";
                    ddlRegion.DataValueField = "id";
                    ddlRegion.DataBind();
                }
            }
            ddlRegion.Items.Insert(0, new ListItem("地区", "0"));
        }

        public void zoneLoad()
        {
            // Same pattern for zones, filtered by region id. A zone of 0 is then the value that
            // lbAreaBind sends when no region is chosen.
            ddlZone.Items.Clear();
            if (ddlRegion.Items.Count > 0)
            {
                if (int.Parse(ddlRegion.SelectedValue) > 0)
                {
                    Address address = new Address();
                    sydania.Model.AddressInfo ai = new global::sydania.Model.AddressInfo();
                    ai.RegionId = int.Parse(ddlRegion.SelectedValue);
                    ddlZone.DataSource = address.GetZoneTable(ai);
                    ddlZone.DataTextField = "name";
                    ddlZone.DataValueField = "id";
                    ddlZone.DataBind();
                }
            }
            ddlZone.Items.Insert(0, new ListItem("片区", "0"));
        }

        
        /// <summary>
        /// 送餐时段Bind
        /// </summary>
        public void lbDeliverTimeBind()
        {
            // Rebuilds the list and the text from the stored slots for lblID. Rows '11.00-13.00'
            // and '17.00-19.00' give the text '11.00-13.00|17.00-19.00|'. A null table leaves both
            // the list and the text empty.
            tbDeliverTime.Text = "";
            lbDeliverTime.Items.Clear();
            DeliverTime dt = new DeliverTime();
            DataTable dtt = dt.GetTable(int.Parse(lblID.Text));
            lbDeliverTime.DataSource = dtt;
            lbDeliverTime.DataTextField = "deliverTimeS";
            lbDeliverTime.DataValueField = "deliverTimeS";
            lbDeliverTime.DataBind();
            if (dtt != null)
            {
                for (int i = 0; i < dtt.Rows.Count; i++)
                {
                    tbDeliverTime.Text += dtt.Rows[i]["deliverTimeS"].ToString() + "|";
                }
            }
        }

        /// <summary>
        /// 酒楼营业时段Bind
        /// </summary>
        public void lbBusinessTime()
        {
            // Reads the stored hours for the shop id in lblID. In the text copy colons become
            // dots, so '09:00-18:00' is later saved as '09.00-18.00', while the list keeps the
            // original text. A non-null table with no rows leaves both empty.
            tbBusinessTime_row.Text = "";
            BusinessTime_row.Items.Clear();
            sydania.BLL.Shop.ShopState dt = new sydania.BLL.Shop.ShopState();
            sydania.Model.Shop.ShopBusinessTimeinfo pm=new global::sydania.Model.Shop.ShopBusinessTimeinfo();
            pm.ShopId=int.Parse(lblID.Text);
            DataTable dtt = dt.GetShopBusinessTimeTableList(pm);
            BusinessTime_row.DataSource = dtt;
            BusinessTime_row.DataTextField = "spantime";
            BusinessTime_row.DataValueField = "spantime";
            BusinessTime_row.DataBind();
            if (dtt != null)
            {
                for (int i = 0; i < dtt.Rows.Count; i++)
                {
                    tbBusinessTime_row.Text += dtt.Rows[i]["spantime"].ToString().Replace(":",".") + "|";
                }
            }
            else
            {
                // A null table falls back to the same default slot that initLoad uses.
                BusinessTime_row.Items.Add(new ListItem("9.00-19.00"));
                tbBusinessTime_row.Text = "9.00-19.00|";
            }
        }

        /// <summary>
        /// 城市 -- 建筑物 bind ddlBuildingClass
        /// </summary>
        public void BuildingClassBind()
        {
            // Bound without a placeholder, so when nothing is selected SelectedValue returns the
            // first class's id, which lbAreaBind parses.
            BuildingClass bc = new BuildingClass();
            DataTable dt = bc.GetTable();
            ddlBuildingClass.DataSource = dt;
            ddlBuildingClass.DataTextField = "name";
            ddlBuildingClass.DataValueField = "id";
            ddlBuildingClass.DataBind();
        }

        /// <summary>
        /// 点击ddlZone被选中以后对右侧的listbox的选中项进行重新bind，lb是list传进来的，state：0（未在服务范围内被选中[默认]）、1（在服务范围内被选中）
        /// </summary>
        /// <param name="lb"></param>
        public void lbAreaBind(ListBox lb,int state)
        {
            // The query combines the selected zone id, the selected building class id and the
            // state as text, '1' for areas in service and '0' for those not selected.
            Address address = new Address();
            sydania.Model.AddressInfo ai = new global::sydania.Model.AddressInfo();
            ai.ZoneId = int.Parse(ddlZone.SelectedValue);
            ai.AreaClassId = int.Parse(ddlBuildingClass.SelectedValue);
            ai.AreaState = state.ToString();
            DataTable dt = address.GetAreaTable(ai);
            lb.DataSource = dt;
            lb.DataTextField = "name";
            lb.DataValueField = "id";
        }

        /// <summary>
        /// 绑定正在配送区域
        /// </summary>
        public void RestAreaBind()
        {
            // Lists the areas already linked to this restaurant and writes their ids, each
            // followed by '|', into tbRestArea, so ids 12 and 15 give '12|15|'. saveData rebuilds
            // the area list from that text.
            sydania.BLL.Rest rest = new sydania.BLL.Rest();
            DataTable dt = rest.GetRestAreaByRestId(int.Parse(lblID.Text));
            lbRestArea.DataSource = dt;
            lbRestArea.DataTextField = "name";
            lbRestArea.DataValueField = "id";
            lbRestArea.DataBind();
            tbRestArea.Text = "";
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    tbRestArea.Text += dt.Rows[i]["id"].ToString() + "|";
                }
            }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            saveData();
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void saveData()
        { 
            //校验

            if (tbUpdateCyc.Text.Trim().Length > 0 && tbDeliverTime.Text.Trim().Length > 0 && tbDeliverMoney.Text.Trim().Length > 0 
                && tbSenderAmount.Text.Trim().Length > 0
                && tbBusinessTime_row.Text.Trim().Length>0)
            { }
            else
            {
                dc.Location("提交失败!");
            }

            // A new RestInfo, so only the fields assigned below are filled from the page.
            sydania.Model.RestInfo r = new sydania.Model.RestInfo();

            //送餐时段
            string strD = tbDeliverTime.Text.Substring(0, tbDeliverTime.Text.Length - 1);
            // The trailing '|' has already been dropped, so '11.00-13.00|17.00-19.00|' splits into
            // two slots, and each becomes one DeliverTimeInfo.
            string[] SD = strD.Split('|');
            sydania.Model.DeliverTimeInfo[] dti = new global::sydania.Model.DeliverTimeInfo[SD.Length];
            if (SD.Length > 0)
            {
                for (int i = 0; i < SD.Length; i++)
                {
                    dti[i] = new global::sydania.Model.DeliverTimeInfo();
                    dti[i].DeliverTimeS = SD[i];
                }
            }

            //酒楼营业时间
            string strBT = tbBusinessTime_row.Text.Substring(0, tbBusinessTime_row.Text.Length - 1);
            // Business hours are parsed the same way, with each piece going into Businesstimes.
            string[] BT = strBT.Split('|');
            sydania.Model.Shop.ShopBusinessTimeinfo[] sbt = new global::sydania.Model.Shop.ShopBusinessTimeinfo[BT.Length];
            if (BT.Length > 0)
            {
                for (int i = 0; i < BT.Length; i++)
                {
                    sbt[i] = new global::sydania.Model.Shop.ShopBusinessTimeinfo();
                    sbt[i].Businesstimes = BT[i];
                }
            }

            //区域设置
            if (tbRestArea.Text.Trim().Length > 0)
            {
                // Runs only when tbRestArea has text; otherwise AreaInfo is not assigned here.
                // '12|15|' becomes two AreaInfo entries with AreaId '12' and '15'.
                string strRestArea = tbRestArea.Text.Substring(0, tbRestArea.Text.Length - 1);
                string[] RestArea = strRestArea.Split('|');
                System.Collections.Generic.IList<sydania.Model.AreaInfo> ar = new global::System.Collections.Generic.List<global::sydania.Model.AreaInfo>();
                if (RestArea.Length > 0)
                {
                    for (int i = 0; i < RestArea.Length; i++)
                    {
                        sydania.Model.AreaInfo area = new sydania.Model.AreaInfo();
                        area.AreaId = RestArea[i];
                        ar.Add(area);
                    }
                } 
                r.AreaInfo = ar;
            }
            
            //更改菜单周期
            r.RestId = int.Parse(lblID.Text);
            r.IntroInfo.UpdateCyc = tbUpdateCyc.Text.Trim();
            //送餐时段
            r.DeliverTime = dti;
            //酒楼营业时间
            r.BusinessTimes = sbt;
            //预定天数
            r.ReserveDays = System.Convert.ToInt32(ddlReserveDays.SelectedValue);
            //客户预定菜单模式
            if(rdbReserveMenuMode0.Checked)
                r.ReserveMenuMode = 0;
            else if(rdbReserveMenuMode1.Checked)
                r.ReserveMenuMode = 1;           
            //送餐货额
            r.IntroInfo.DeliverMoney = tbDeliverMoney.Text.Trim();
            //配送区域限制
            r.IntroInfo.DeliverArea = tbDeliverArea.Text.Trim();
            //送餐备注
            r.IntroInfo.DeliverNote = tbDeliverNote.Value.Trim();
            //每次最大配送量
            r.IntroInfo.SenderAmount = int.Parse(tbSenderAmount.Text.Trim());
            //配送响应时间
            r.ResponseTime = tbResponseTime.Text.Trim();

            sydania.BLL.Rest bllrest = new sydania.BLL.Rest();
            int i1 = 0;                
            i1 = bllrest.UpdateMainInfo(r);


            // UpdateMainInfo reports failure as -1 and any other value counts as success. On
            // success, ClearCacheForGetInfo is called for this restaurant id before the success
            // message.
            if (i1 == -1)
            {
                dc.Location("提交失败！");
            }
            else
            {
                bllrest.ClearCacheForGetInfo(r.RestId);
                dc.locationSelf("提交成功！");
            }
        }
    }
}
