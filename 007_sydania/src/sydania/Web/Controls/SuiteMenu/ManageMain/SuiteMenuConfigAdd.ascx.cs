/*
 * Adds or edits one element of a restaurant's suite menu. On the first request, Page_Load copies
 * restID, smClassID, menuID and configID from the query into hidden fields, calls CheckManger for
 * the restaurant, shows its name and integral, and calls loadData to fill the class and menu-table
 * dropdowns. The client then works through AjaxPro methods: it reads an element, saves it with
 * Add, and lists classes, tables and the class of a menu. Add, SuiteMenuClassGet and
 * SuiteMenuTableGet check IsManager for the restaurant id they receive. SuiteMenuConfigGetInfo
 * checks it against the restaurant of the element it loads.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using sydania.BLL;
using sydania.Model;
using sydania.Utility;

using AjaxPro;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    using Rest = sydania.BLL.Rest;
    /// <summary>
    /// 添加套餐组成元素
    /// </summary>
    public class SuiteMenuConfigAdd : System.Web.UI.UserControl
    {
        protected Label lblRestName;
        /// <summary>
        /// These hidden fields pass the query values to the client script, which reads them back
        /// when it calls the Ajax methods.
        /// </summary>
        protected HiddenField hidRestID;
        protected HiddenField hidSmClassID;
        protected HiddenField hidMenuID;
        protected HiddenField hidConfigID;
        protected HtmlSelect selClass;
        protected HtmlSelect selMenuTable;
        protected TextBox tbName;
        protected TextBox tbPrice;
        protected TextBox tbOrderNumber;
        protected HtmlInputRadioButton standrule;
        protected Label spnIntegral;
        protected HtmlInputRadioButton sperule;
        protected TextBox tbIntegral;

        /// <summary>
        /// Used only to select dropdown options by value.
        /// </summary>
        private SydaniaClass dc = new SydaniaClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuConfigAdd));
            if (!Page.IsPostBack)
            {
                // The one-argument RequestInt returns a string that goes straight into the field.
                // The calls with a default of 0 return ints, so a missing smClassID, menuID or
                // configID becomes "0".
                hidRestID.Value = Global.RequestInt("restID");
                hidSmClassID.Value = Global.RequestInt("smClassID", 0).ToString();
                hidMenuID.Value = Global.RequestInt("menuID", 0).ToString();
                hidConfigID.Value =Global.RequestInt("configID",0).ToString();
                Rest rest = new Rest();
                // The manager check runs before the restaurant is read. A restID that is not
                // numeric makes int.Parse throw.
                rest.CheckManger(int.Parse(hidRestID.Value));
                
                RestInfo restInfo = new RestInfo();
                restInfo = rest.GetInfo(int.Parse(hidRestID.Value));
                lblRestName.Text = restInfo.Name;
                spnIntegral.Text = restInfo.Integral.ToString();
                loadData();
            }
        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        private void loadData()
        {
            // SuiteMenuClassGet is the same Ajax method the client calls, so the manager check
            // applies here too.
            selClass.DataSource = SuiteMenuClassGet(int.Parse(hidRestID.Value));
            selClass.DataTextField = "name";
            selClass.DataValueField = "id";
            selClass.DataBind();
            // The option with value 0 is inserted after DataBind so that binding does not clear
            // it, and it matches the default smClassID of "0".
            selClass.Items.Insert(0, new ListItem("未分类", "0"));
            dc.setDdlByValue(selClass, hidSmClassID.Value);

            // The class must be selected first because its value decides which tables are listed.
            // For example, smClassID 0 selects the value-0 option, and SuiteMenuTableGet(rest, 0)
            // skips the class ownership check.
            selMenuTable.DataSource = SuiteMenuTableGet(int.Parse(hidRestID.Value), int.Parse(selClass.Items[selClass.SelectedIndex].Value));
            selMenuTable.DataTextField = "name";
            selMenuTable.DataValueField = "id";
            selMenuTable.DataBind();
            dc.setDdlByValue(selMenuTable, hidMenuID.Value);
            selClass.Attributes.Add("onchange", "selClassChange();");
        }

        /// <summary>
        /// 获取套餐元素
        /// </summary>
        /// <param name="configID">套餐配置表ID</param>
        /// <returns>套餐元素</returns>
        [AjaxPro.AjaxMethod]
        public SuiteMenuConfigInfo SuiteMenuConfigGetInfo(int configID)
        {
            SuiteMenuConfigInfo cInfo = new SuiteMenuConfigInfo();
            cInfo = null;
            // A configID of 0 or less returns null without touching the data layer.
            if (configID > 0)
            {
                sydania.BLL.SuiteMenu sm = new sydania.BLL.SuiteMenu();
                cInfo = sm.SuiteMenuConfigGet(configID);
                Rest rest = new Rest();
                // Ownership is checked against the restaurant stored on the loaded element, not
                // against a caller-supplied id.
                if (!rest.IsManager(cInfo.RestID))
                {
                    return null;
                }               
            }
            return cInfo;
        }

        /// <summary>
        /// 添加一个选择元素
        /// </summary>
        /// <param name="RestID">餐厅ID</param>
        /// <param name="ConfigID">元素ID</param>
        /// <param name="MenuTableID">选择对象ID</param>
        /// <param name="Name">名称</param>
        /// <param name="Price">价格</param>
        /// <param name="Integral">积分</param>
        /// <param name="OrderNumber">单笔最小订购数量</param>
        /// <param name="RuleMark">积分规则</param>
        /// <param name="IntegralCount">0代入统计，1排除统计</param>
        /// <returns>操作标记</returns>
        [AjaxPro.AjaxMethod]
        public string Add(int RestID, int ConfigID, int MenuTableID, string Name, string Price, int Integral, int OrderNumber, int RuleMark, int IntegralCount)
        {
            Rest rest = new Rest();
            // The checks run in this order: the caller manages RestID, the existing element (when
            // ConfigID > 0) belongs to RestID, the menu table belongs to RestID, and then the
            // field values are validated. The first failure returns its message.
            if (!rest.IsManager(RestID))
            {
                return "您没有管理权限";
            }
            sydania.BLL.SuiteMenu suiteMenu = new sydania.BLL.SuiteMenu();
            SuiteMenuConfigInfo cInfo = new SuiteMenuConfigInfo();
            // The object fetched here is the one that is filled in and saved below, even when
            // ConfigID is 0.
            cInfo = suiteMenu.SuiteMenuConfigGet(ConfigID);
            if (ConfigID > 0)
            {
                if (cInfo.RestID != RestID)
                {
                    return "您没有管理权限";
                }
            }
            SuiteMenuTableInfo mInfo = new SuiteMenuTableInfo();
            mInfo = suiteMenu.SuiteMenuTableGet(MenuTableID);
            if (mInfo.RestID != RestID)
            {
                return "您没有管理权限";
            }
            float checkPrice;
            // Rules: RestID > 0, ConfigID >= 0, MenuTableID > 0, a non-blank name, a price that
            // parses as a non-negative float, and a non-negative Integral. For example, "12.5"
            // passes and "-1" is rejected. OrderNumber, RuleMark and IntegralCount are not
            // checked.
            if (RestID <= 0 || ConfigID < 0 || MenuTableID <= 0 || Name.Trim().Length == 0 || !float.TryParse(Price, out checkPrice) || checkPrice < 0 || Integral < 0)
            {
                return "数据错误";
            }
            cInfo.RestID = RestID;
            cInfo.ID = ConfigID;
            cInfo.MenuID = MenuTableID;
            cInfo.Name = Name.Trim();
            try
            {
                // The price is parsed again for storage, and a failure returns the same message as
                // the validation above.
                cInfo.Price = float.Parse(Price);
            }
            catch
            {
                return "数据错误";
            }
            cInfo.Integral = Integral;
            cInfo.OrderNumber = OrderNumber;
            cInfo.IntegralCount = IntegralCount;
            cInfo.RuleMark = RuleMark;            
            // Whatever SuiteMenuConfigAdd returns is sent to the client as text.
            return suiteMenu.SuiteMenuConfigAdd(cInfo).ToString();
        }


        /// <summary>
        /// 获取分类列表
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <returns>分类列表</returns>
        [AjaxPro.AjaxMethod]
        public IList<SuiteMenuClassInfo> SuiteMenuClassGet(int restID)
        {
            Rest rest = new Rest();
            // A caller who is not a manager gets null instead of the class list.
            if (!rest.IsManager(restID))
            {
                return null;
            }
            sydania.BLL.SuiteMenu suiteMenu = new sydania.BLL.SuiteMenu();
            IList<SuiteMenuClassInfo> cInfo = suiteMenu.SuiteMenuClassGet(restID);
            return cInfo;
        }

        /// <summary>
        /// 获取选择对象列表
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="classID">分类表ID,可为空,为空是查询整个餐厅的选择对象</param>
        /// <returns>选择对象列表</returns>
        [AjaxPro.AjaxMethod]
        public IList<SuiteMenuTableInfo> SuiteMenuTableGet(int restID, int classID)
        {
            sydania.BLL.SuiteMenu suiteMenu = new sydania.BLL.SuiteMenu();
            Rest rest = new Rest();
            if (!rest.IsManager(restID))
            {
                return null;
            }
            // A positive class id must belong to restID, or the method returns null. Class id 0
            // skips this check.
            if (classID > 0)
            {
                SuiteMenuClassInfo classInfo = new SuiteMenuClassInfo();
                classInfo = suiteMenu.SuiteMenuClassInfoGet(classID);
                if (classInfo.RestID != restID)
                {
                    return null;
                }
            }            
            IList<SuiteMenuTableInfo> menuInfo = suiteMenu.SuiteMenuTableGet(restID, classID, 0);            
            return menuInfo;
        }

        [AjaxPro.AjaxMethod]
        public int GetClassIDByMenuID(int menuID)
        {
            sydania.BLL.SuiteMenu suiteMenu = new sydania.BLL.SuiteMenu();
            IList<SuiteMenuClassInfo> MenuList = suiteMenu.SuiteMenuClassGet(0, 0, menuID);
            // Returns the ID of the first class in the list, or 0 when the list is null.
            if (MenuList != null)
                return MenuList[0].ID;
            else
                return 0;
        }
    }
}
