/*
 * Manages which suite-menu elements belong to a restaurant's suite-menu configurations, both in
 * the first page render and in AjaxPro calls from the page's script. On first load Page_Load
 * copies the query-string ids into hidden fields and calls CheckManger. loadData then fills a
 * cascade of selects: class, weekday, the menu tables for that class and day, and the configs of
 * the selected table, plus the element classes. The [AjaxMethod] members return entity lists,
 * integer codes or prebuilt HTML tables whose links call client functions such as contentAdd,
 * contentDelete and SMElementModify. Most methods that read or change one restaurant's data first
 * find the owning restaurant and ask Rest.IsManager, answering null, -10, -1 or a message when it
 * says no; loadData reuses these same methods on the server.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using sydania.BLL;
using sydania.Model;
using sydania.Utility;
using System.Collections.Generic;
using AjaxPro;

namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
    using SuiteMenu = sydania.BLL.SuiteMenu;
    using Rest = sydania.BLL.Rest;

    public class SuiteMenuContentManage : System.Web.UI.UserControl
    {
        protected Label lblRestName;
        protected Label lblSMClassName;
        protected Label lblSMTableName;
        protected HtmlSelect selConfig;
        protected HtmlSelect selClass;
        protected HtmlSelect selDeliverTime;
        protected HtmlSelect selMenuTable;
        protected Label lblSMConfigName;
        /// <summary>
        /// The four hidden fields keep the ids read from the query string on first load; loadData
        /// parses them back to preselect options, and their values stay in the rendered page.
        /// </summary>
        protected HiddenField hidRestID;
        protected HiddenField hidSmClassID;
        protected HiddenField hidMenuID;
        protected HiddenField hidConfigID;
        protected HtmlSelect selElementClass;

        SydaniaClass dc = new SydaniaClass();

        /// <summary>
        /// Hides the base Profile behind a typed view; the cast throws if the context's profile is
        /// not a DefaultProfile.
        /// </summary>
        protected new DefaultProfile Profile
        {
            get { return (DefaultProfile)base.Context.Profile; }
        }

        /// <summary>
        /// Same pattern for the application instance, typed to the generated global_asax class.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)base.Context.ApplicationInstance; }
        }


        protected void Page_Load(object sender, EventArgs e)
        {

            // Registration runs on every request, postbacks included, so the AjaxPro client
            // proxies for this control's [AjaxMethod] members are emitted on each render.
            AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuContentManage));
            if (!Page.IsPostBack)
            {
                //餐厅ID
                hidRestID.Value = Global.RequestInt("restID");
                // The 0 default is stored as text; for the class it matches the value of the "未分类"
                // option that loadData inserts.
                hidSmClassID.Value = Global.RequestInt("smClassID", 0).ToString();
                hidMenuID.Value = Global.RequestInt("menuID", 0).ToString();
                hidConfigID.Value = Global.RequestInt("configID", 0).ToString();


                Rest dcRest = new Rest();
                // The access check is invoked before the restaurant record is read or any list is
                // bound.
                dcRest.CheckManger(int.Parse(hidRestID.Value));

                RestInfo infoRest = new RestInfo();
                // The RestInfo constructed above is replaced by the result of GetInfo; only its
                // Name is used.
                infoRest = dcRest.GetInfo(int.Parse(hidRestID.Value));

                lblRestName.Text = infoRest.Name;

                loadData();
            }
        }

        /// <summary>
        /// Order matters: each select is queried from the selection of the one before it. Classes
        /// must be bound and preselected before the menu-table query, the weekday list must be
        /// filled before its SelectedIndex is read, and the menu table must be set before the
        /// config query.
        /// </summary>
        private void loadData()
        {
            #region 配品类别
            selClass.DataSource = SuiteMenuClassGet(int.Parse(hidRestID.Value));
            selClass.DataTextField = "name";
            selClass.DataValueField = "id";
            selClass.DataBind();
            // Inserted after DataBind so the entry with value 0 sits first; a class id of 0 later
            // makes SuiteMenuTableGet skip its class-ownership check.
            selClass.Items.Insert(0, new ListItem("未分类", "0"));

            selClass.Attributes.Add("onchange", "selClassChange();");

            // Preselects the class from hidSmClassID; the label then shows the text of whatever
            // option ends up selected.
            dc.setDdlByValue(selClass, hidSmClassID.Value);
            lblSMClassName.Text = selClass.Items[selClass.SelectedIndex].Text;
            #endregion

            #region 送餐期
            // Values are single bits, 1 for 周一 up to 64 for 周日, so each option matches exactly one
            // day in the decoding loop of SuiteMenuTableGet.
            selDeliverTime.Items.Add(new ListItem("周一", "1"));
            selDeliverTime.Items.Add(new ListItem("周二", "2"));
            selDeliverTime.Items.Add(new ListItem("周三", "4"));
            selDeliverTime.Items.Add(new ListItem("周四", "8"));
            selDeliverTime.Items.Add(new ListItem("周五", "16"));
            selDeliverTime.Items.Add(new ListItem("周六", "32"));
            selDeliverTime.Items.Add(new ListItem("周日", "64"));
            selDeliverTime.Attributes.Add("onchange", "selDeliverTimeChange();");
            #endregion

            #region 配品表
            // All three arguments come from the current selections; on first load no day is set in
            // code, so the weekday is whatever the freshly filled list reports as selected.
            selMenuTable.DataSource = SuiteMenuTableGet(int.Parse(hidRestID.Value),
                int.Parse(selClass.Items[selClass.SelectedIndex].Value),
                int.Parse(selDeliverTime.Items[selDeliverTime.SelectedIndex].Value));

            selMenuTable.DataTextField = "name";
            selMenuTable.DataValueField = "id";
            selMenuTable.DataBind();

            selMenuTable.Attributes.Add("onchange", "selMenuTableChange();");

            dc.setDdlByValue(selMenuTable, hidMenuID.Value);
            // Unlike the class list, this list has no fixed first item and can be empty, so
            // SelectedIndex is checked against -1 before indexing, leaving the label blank in that
            // case.
            lblSMTableName.Text = selMenuTable.SelectedIndex >= 0 ? selMenuTable.Items[selMenuTable.SelectedIndex].Text : "";
            #endregion

            #region 配置
            // Without a selected menu table there is no id to query, so the configs bind to null
            // and the label below stays empty.
            selConfig.DataSource = selMenuTable.SelectedIndex < 0 ? null :
                SuiteMenuConfigGet(int.Parse(selMenuTable.Items[selMenuTable.SelectedIndex].Value));

            selConfig.DataTextField = "name";
            selConfig.DataValueField = "id";
            selConfig.DataBind();

            selConfig.Attributes.Add("onchange", "selConfigChange();");

            dc.setDdlByValue(selConfig, hidConfigID.Value);
            lblSMConfigName.Text = selConfig.SelectedIndex >= 0 ? selConfig.Items[selConfig.SelectedIndex].Text : "";
            #endregion

            #region 配品元素
            // Element classes are loaded without any restaurant id or manager check.
            selElementClass.DataSource = SuiteMenuElementClassGetList();
            selElementClass.DataTextField = "name";
            selElementClass.DataValueField = "id";
            selElementClass.DataBind();

            selElementClass.Attributes.Add("onchange", "selElementClassChange()");
            #endregion
        }

        #region Ajax方法

        #region 配品类别列表
        //配品类别列表
        [AjaxMethod]
        public IList<SuiteMenuClassInfo> SuiteMenuClassGet(int restID)
        {
            Rest dcRest = new Rest();
            // The manager check precedes the query; a non-manager gets null instead of the class
            // list.
            if (dcRest.IsManager(restID) == false)
            {
                return null;
            }
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            IList<SuiteMenuClassInfo> list = dcSuiteMenu.SuiteMenuClassGet(restID);

            return list;
        }
        #endregion

        #region 配品,配置 列表显示
        //配品,配置 列表显示 (输出列表形式)
        [AjaxMethod]
        public string ContentListAll(int restID, int configID, string menuTableName, string configName)
        {
            // Passes class 0 and lets contentAll_getcontent filter the rows per content class, so
            // one content query serves the whole grid; a config the caller does not manage yields
            // null, which contentAll_getcontent turns into empty fragments.
            IList<SuiteMenuContentInfo> list1 = SuiteMenuContentGetList(configID, 0);

            string listTxt = "";

            listTxt = "<table border=0 align='center' cellspacing='1' cellpadding='3' bgcolor='#FFFFFF' style='width:100%;font-size:12px;'>";

            listTxt += "<tr bgcolor='#f4f4f4'>";
            listTxt += "<th style='width:50%;font-size:14px; padding:5px 0px;' colspan='2' align='center'>";
            listTxt += "<B>";
            listTxt += menuTableName + " " + configName + "&nbsp;-&nbsp;配置明细";
            listTxt += "</B>";
            listTxt += "</th>";
            listTxt += "</tr>";

            //读取配品分类
            IList<SuiteMenuContentClassInfo> list3 = SuiteMenuContentClassGetList();

            if (list3 != null)
            {
                string tr = "<tr bgcolor='#FFFFFF'>";
                listTxt += tr;
                // j tracks grid position separately from i. The first class gets a cell plus a
                // spacer cell and closes its row alone, which bumps j by an extra one; later
                // classes fill two cells per row. Rows break when j is odd, and j advances even
                // for classes skipped as empty. Example with four non-empty classes: rows are [c0,
                // spacer], [c1, c2], [c3], with the last row closed after the loop.
                int j = 0;
                for (int i = 0; i < list3.Count; j++, i++)
                {
                    string listChild = "";

                    listChild = contentAll_getcontent(list1, list3[i].ID, list3[i].Name);

                    // The first pass (j 0) emits its cell even when the fragment is empty; from j
                    // 2 on, the else branch emits only non-empty fragments.
                    if (j < 2)
                    {
                        listTxt += "<td valign='top' style='width:50%;'>";
                        listTxt += listChild;
                        listTxt += "</td>";

                        if (j == 0)
                        {
                            listTxt += "<td>&nbsp;";
                            listTxt += "</td>";
                            j++;
                        }
                        // The (i + 1) < Count test keeps a new row from opening after the last
                        // class, since the closing tag after the loop ends the current row.
                        if ((j + 1) % 2 == 0 && (i + 1) < list3.Count)
                        {
                            listTxt += "</tr>";
                            listTxt += tr;
                        }
                    }
                    else
                    {
                        if (listChild.Length > 0)
                        {
                            listTxt += "<td valign='top' style='width:50%;'>";
                            listTxt += listChild;
                            listTxt += "</td>";

                            if (j == 0)
                            {
                                listTxt += "<td>&nbsp;";
                                listTxt += "</td>";
                                j++;
                            }
                            if ((j + 1) % 2 == 0 && (i + 1) < list3.Count)
                            {
                                listTxt += "</tr>";
                                listTxt += tr;
                            }
                        }
                    }

                }
                listTxt += "</tr>";

            }

            listTxt += "</table>";

            return listTxt;
        }

        //配品元素内容 输出（Div专用）
        public string contentAll_getcontent(IList<SuiteMenuContentInfo> list, int classID, string className)
        {
            // Returns an empty string when the list is null or empty, or when no row matches
            // classID, so the caller can skip that class; otherwise it returns a small table with
            // a clickable header row and one row per matching content.
            string listChild = "";
            string td = "";

            if (list != null)
                if (list.Count > 0)
                {
                    listChild = "<table cellspacing='1' cellpadding='0' bgcolor='#CCCCCC' style='width:100%;font-size:12px; margin-top:5px;'>";
                    // Clicking the header calls the page's setDdlByValue on the selContentClass
                    // element with this class id.
                    listChild += "<tr bgcolor='#f4f4f4' onclick='setDdlByValue(document.getElementById(\"selContentClass\"),"
                        + classID + ")' style='cursor:pointer;' title='点击选择'>";
                    listChild += "<td style='width:50%;'>";
                    listChild += "<strong>" + className + " - 配品名称";
                    listChild += "</strong>";
                    listChild += "</td>";
                    listChild += "<td>&nbsp;";
                    listChild += "</td>";
                    listChild += "</tr>";

                    for (int j = 0; j < list.Count; j++)
                    {
                        // Rows of other classes are skipped; ContentListAll scans the same full
                        // list once per class.
                        if (list[j].ClassID == classID)
                        {
                            td += "<tr class='listTd' onmouseover=this.className='listTdOver' onmouseout=this.className='listTd'>";
                            td += "<td>";
                            td += list[j].ElementName;

                            td += "</td>";
                            td += "<td>";
                            // The remove link passes the content row id, which ContentDelete uses
                            // to fetch and delete that row.
                            td += "[<a href='javascript:void(0);' onclick='contentDelete("
                                + list[j].ID + ")'>移除</a>]";
                            td += "</td>";
                            td += "</tr>";
                        }
                    }

                    // td collects only matching rows, so an empty td means the header is dropped
                    // too and the whole fragment becomes empty.
                    if (td.Length > 0)
                        listChild += td + "</table>";
                    else
                        listChild = "";
                }

            return listChild;
        }
        #endregion

        #region 配品表
        [AjaxMethod]
        public IList<SuiteMenuTableInfo> SuiteMenuTableGet(int restID,
            int classID, int deliverTime)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            Rest dcRest = new Rest();
            if (dcRest.IsManager(restID) == false)
            {
                return null;
            }

            // Class 0 (the "未分类" option) skips this check; any other class must have been stored
            // under restID, otherwise the method returns null.
            if (classID > 0)
            {
                //判断配品是否属于配餐类别
                SuiteMenuClassInfo classInfo = new SuiteMenuClassInfo();
                classInfo = dcSuiteMenu.SuiteMenuClassInfoGet(classID);
                if (classInfo.RestID != restID)
                {
                    return null;
                }
            }

            SuiteMenuTableInfo tableInfo = new SuiteMenuTableInfo();

            tableInfo.RestID = restID;
            tableInfo.ClassID = classID;
            tableInfo.ID = 0;
            // The day list sends a weekday bit (周一 1 … 周日 64); the table list takes the day, 1-7.
            for (int day = 1; day <= 7; day++)
            {
                // Only an exact single-bit match sets DeliverDay. For example, 16 equals 1 << 4,
                // giving day 5; a combined value such as 3, or 0, matches no day and leaves
                // DeliverDay as the new instance had it.
                if (deliverTime == 1 << (day - 1)) tableInfo.DeliverDay = day;
            }

            IList<SuiteMenuTableInfo> list = dcSuiteMenu.SuiteMenuTableGet(tableInfo);

            return list;
        }

        #endregion

        #region 配置
        [AjaxMethod]
        public IList<SuiteMenuConfigInfo> SuiteMenuConfigGet(int menuID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            SuiteMenuTableInfo menuInfo = new SuiteMenuTableInfo();
            // The caller sends only a menu id, so the menu is loaded first to learn its RestID for
            // the manager check.
            menuInfo = dcSuiteMenu.SuiteMenuTableGet(menuID);

            Rest dcRest = new Rest();
            if (dcRest.IsManager(menuInfo.RestID) == false)
            {
                return null;
            }

            IList<SuiteMenuConfigInfo> list = dcSuiteMenu.SuiteMenuConfigGetByMenuID(menuID);

            return list;
        }

        #endregion

        #region 配品

        #region 配品类别列表
        /// <summary>
        /// 配品类别列表
        /// </summary>
        /// <returns></returns>
        [AjaxMethod]
        public IList<SuiteMenuElementClassInfo> SuiteMenuElementClassGetList()
        {
            // No restaurant id and no manager check here; the element classes are returned as the
            // BLL gives them.
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            IList<SuiteMenuElementClassInfo> list = dcSuiteMenu.SuiteMenuElementClassGet();

            return list;
        }
        #endregion

        #endregion

        #region 配品内容类别
        /// <summary>
        /// 配品内容类别
        /// </summary>
        /// <returns></returns>
        [AjaxMethod]
        public IList<SuiteMenuContentClassInfo> SuiteMenuContentClassGetList()
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            IList<SuiteMenuContentClassInfo> list = dcSuiteMenu.SuiteMenuContentClassGet();

            return list;
        }

        /// <summary>
        /// Ajax 读取配品分类（用于显示）
        /// </summary>
        /// <returns>List:配品分类实体数组  ListTxt:配置分类HTML代码（输出列表形式）</returns>
        [AjaxMethod]
        public SuiteMenuContentClassGetListReturnInfo SuiteMenuContentClassGetListTxt()
        {
            // Returns both the class entities and an HTML tab strip, so the client gets the ids
            // and the markup in one call.
            SuiteMenuContentClassGetListReturnInfo returnInfo = new SuiteMenuContentClassGetListReturnInfo();

            SuiteMenu dc = new SuiteMenu();

            IList<SuiteMenuContentClassInfo> list = dc.SuiteMenuContentClassGet();

            string listTxt = "";

            // An empty list leaves ListTxt as "" while List is still returned.
            if (list.Count > 0)
            {
                listTxt = "<table id='tblContentClass' cellspacing='1' cellpadding='0' bgcolor='#CCCCCC' style='width:100%;font-size:12px;'>";

                listTxt += "<tr class='tdContentClass'>";
                for (int i = 0; i < list.Count; i++)
                {
                    string name = list[i].Name;
                    int id = list[i].ID;
                    string idStr = id.ToString();

                    listTxt += "<td style='width:;' id=tdContentClass" + idStr + ">";
                    listTxt += "<a id='lnkContentClass" + idStr + "' href='javascript:lnkContentClass_onclick(" + idStr + ");'>";
                    listTxt += "<strong><font color=#000000>" + name + "</font></strong>";
                    listTxt += "</a>";
                    listTxt += "</td>";

                    //每行显示个数
                    int n = 7;
                    // Seven cells per row: after every seventh class the row closes, and a new one
                    // opens only if classes remain.
                    if ((i + 1) % n == 0)
                    {
                        listTxt += "</tr>";
                        if ((i + 1) < list.Count)
                        {
                            listTxt += "<tr class='tdContentClass'>";
                        }
                    }
                    //控制最后一行,去除无用td
                    int nt = n - ((i + 1) % n);
                    // nt is the number of cells missing from the last row. With 9 classes the last
                    // pass has 9 % 7 = 2, so nt = 5 and one cell spanning 5 columns fills the row.
                    // When the count is a multiple of 7, nt is 7 and no filler is added.
                    if ((i + 1) >= list.Count && nt < n)
                    {
                        listTxt += "<td colspan=" + nt.ToString() + ">&nbsp;</td>";
                    }
                }
                listTxt += "</tr>";
                listTxt += "</table>";
            }

            returnInfo.ListTxt = listTxt;
            returnInfo.List = list;

            return returnInfo;

        }
        #endregion

        #region 配品元素显示
        [AjaxMethod]
        public IList<SuiteMenuElementInfo> SuiteMenuElementGetList(int restID, int classID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            // The two trailing zeros go straight to SuiteMenuElementGet; other methods here use
            // its fourth position to fetch one element by id.
            IList<SuiteMenuElementInfo> list = dcSuiteMenu.SuiteMenuElementGet(restID, classID, 0, 0);

            return list;
        }

        [AjaxMethod]//配品元素列表 列表显示,在每一栏内可以修改删除
        public string SuiteMenuElementGetListReturnTxt(int restID, int classID, string name)
        {
            SuiteMenu dc = new SuiteMenu();

            IList<SuiteMenuElementInfo> list = null;
            // A non-blank name switches to a name search within the restaurant and ignores
            // classID; a blank name lists the chosen class.
            if (name.Trim().Length > 0)
            {
                list = SuiteMenuElementSearchList(restID, name);
            }
            else
            {
                list = SuiteMenuElementGetList(restID, classID);
            }


            string listTxt = "";

            listTxt = "<table id='tblSMElementList' cellspacing='1' cellpadding='0' bgcolor='#CCCCCC' style='width:100%;font-size:12px;'>";
            listTxt += "<tr bgcolor='#f4f4f4'>";
            listTxt += "<td style='width:50%;'>";
            // The header link calls SMElementAdd on the page.
            listTxt += "<a id='SMElementNameTitle' href='javascript:SMElementAdd();' title='点击添加配品'>";
            listTxt += "<strong><font color=#000000>配品名称</font></strong>";
            listTxt += "</a>";
            listTxt += "</td>";
            listTxt += "<td>&nbsp;";
            listTxt += "</td>";
            listTxt += "</tr>";

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    int id = list[i].ID;
                    string id1 = id.ToString().Trim();
                    // Element ids inside the row use the loop index i, so client handlers address
                    // rows by position, while contentAdd and SMElementDelete receive the database
                    // id.
                    listTxt += "<tr class='listTd' onmouseover=this.className='listTdOver' onmouseout=this.className='listTd'>";
                    listTxt += "<td>";
                    listTxt += "<a id=\"SMElementName" + i + "\" href='javascript:void(0);' onclick='SMElementModify(" + i + ")' title='点击修改配品'>";
                    listTxt += HttpUtility.HtmlEncode(list[i].Name);
                    listTxt += "</a>";
                    // After HTML-encoding, single quotes are replaced with &#39; because this
                    // value attribute is delimited by single quotes.
                    listTxt += "<input style='display:none;text-align:center;' type=text id=txtSMElementName" + i + " value='" + HttpUtility.HtmlEncode(list[i].Name).Replace("'", "&#39;") + "'  size='7'>";
                    listTxt += "<input style='display:none;text-align:center;' type=hidden id=txtSMElementID" + i + " value='" + list[i].ID + "'>";
                    listTxt += "</td>";
                    listTxt += "<td>[";
                    listTxt += "<a id='lnkSMElementAddTo" + i + "' href='javascript:void(0);' onclick='contentAdd("
                        + list[i].ID + ");'>添加</a>";

                    // The save link and the cancel/delete span start hidden; only the add link
                    // shows until the page script reveals them.
                    listTxt += "<a id='lnkSMElementSave" + i + "' style='display:none;' href='javascript:void(0);' onclick='SMElementSave(" + i + ");'>保存</a>";
                    listTxt += "]";
                    listTxt += "<span id='spSMElementCancel" + i + "' style='display:none;'>";
                    listTxt += "[<a href='javascript:void(0);' onclick='SMElementCancel(" + i + ");'>取消</a>]";
                    listTxt += "[<a href='javascript:void(0);' onclick='SMElementDelete(" + id1 + ");'>删除</a>]";
                    listTxt += "</span>";
                    listTxt += "</td>";
                    listTxt += "</tr>";
                }
            }
            listTxt += "</table>";

            return listTxt;
        }

        /// <summary>
        /// 配品元素查询
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="name">配品名称</param>
        /// <returns></returns>
        [AjaxMethod]
        public IList<SuiteMenuElementInfo> SuiteMenuElementSearchList(int restID, string name)
        {
            SuiteMenu sm = new SuiteMenu();

            // Only RestID and the trimmed Name are set on the filter; how the name is matched is
            // left to SuiteMenuElementGet.
            SuiteMenuElementDetailInfo info = new SuiteMenuElementDetailInfo();
            info.RestID = restID;
            info.Name = name.Trim();

            IList<SuiteMenuElementInfo> list = sm.SuiteMenuElementGet(info);

            return list;
        }


        #endregion

        #region 配品内容（即配品）

        #region 配品内容列表
        /// <summary>
        /// 配品内容列表
        /// </summary>
        /// <returns></returns>
        [AjaxMethod]
        public IList<SuiteMenuContentInfo> SuiteMenuContentGetList(int configID, int classID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            // The config is loaded to find its owning restaurant, and the manager check runs
            // against that RestID rather than a caller-supplied one.
            SuiteMenuConfigInfo configInfo = dcSuiteMenu.SuiteMenuConfigGet(configID);
            Rest dcRest = new Rest();
            if (dcRest.IsManager(configInfo.RestID) == false)
            {
                return null;
            }

            // configID and classID go into the third and fourth positions; the other filters are
            // 0.
            IList<SuiteMenuContentInfo> list = dcSuiteMenu.SuiteMenuContentGet(0, 0, configID,classID, 0);

            return list;
        }

        [AjaxMethod]
        public string SuiteMenuContentGetListTxt(int configID, int classID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            SuiteMenuConfigInfo configInfo = dcSuiteMenu.SuiteMenuConfigGet(configID);
            Rest dcRest = new Rest();
            if (dcRest.IsManager(configInfo.RestID) == false)
            {
                return null;
            }

            // Same query as SuiteMenuContentGetList, rendered as rows of element name plus a
            // remove link bound to the content id.
            IList<SuiteMenuContentInfo> list = dcSuiteMenu.SuiteMenuContentGet(0, 0, configID,classID, 0);

            string listTxt = "<table cellspacing='1' cellpadding='0' bgcolor='#CCCCCC' style='width:100%;font-size:12px;'>";

            listTxt += "<tr bgcolor='#f4f4f4'>";
            listTxt += "<td style='width:50%;'>";
            listTxt += "<strong>配品名称";
            listTxt += "</strong>";
            listTxt += "</td>";
            listTxt += "<td>&nbsp;";
            listTxt += "</td>";
            listTxt += "</tr>";

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    listTxt += "<tr  class='listTd' onmouseover=this.className='listTdOver' onmouseout=this.className='listTd'>";
                    listTxt += "<td>";
                    listTxt += list[i].ElementName;
                    listTxt += "</td>";
                    listTxt += "<td>";
                    listTxt += "[<a href='javascript:void(0);' onclick='contentDelete(" + list[i].ID + ")'>移除</a>]";
                    listTxt += "</td>";
                    listTxt += "</tr>";
                }

            }
            listTxt += "</table>";
            return listTxt;
        }
        #endregion

        /// <summary>
        /// 配品内容添加
        /// </summary>
        /// <param name="restID">餐厅ID</param>
        /// <param name="configID">配置ID</param>
        /// <param name="classID">菜品类别ID</param>
        /// <param name="elementID">配品ID</param>
        /// <returns>-10:无管理权限</returns>
        [AjaxMethod]
        public int ContentAdd(int ID,int restID, int ConfigID, int ClassID, int ElementID)
        {
            // Three checks must all pass before saving: the caller manages restID, the config
            // belongs to restID, and the element belongs to restID. Any failure returns -10, so
            // ids from another restaurant cannot be combined under a managed restID.
            Rest dcRest = new Rest();
            if (dcRest.IsManager(restID) == false)
            {
                return -10;
            }

            SuiteMenu dc = new SuiteMenu();

            SuiteMenuConfigInfo configInfo = dc.SuiteMenuConfigGet(ConfigID);
            if (configInfo.RestID != restID)
            {
                return -10;
            }

            // The fourth argument selects a single element by id; its first entry is taken as that
            // element.
            IList<SuiteMenuElementInfo> elementList = dc.SuiteMenuElementGet(0, 0, 0, ElementID);
            if (elementList[0].RestID != restID)
            {
                return -10;
            }


            SuiteMenuContentInfo info = new SuiteMenuContentInfo();
            // ID is passed through unchanged, the other fields come from the checked arguments,
            // and the result of SuiteMenuContentAdd is returned as-is.
            info.ID = ID;
            info.RestID = restID;
            info.ConfigID = ConfigID;
            info.ClassID = ClassID;
            info.ElementID = ElementID;

            int result = dc.SuiteMenuContentAdd(info);

            return result;
        }


        /// <summary>
        /// 删除配置配品
        /// </summary>
        /// <param name="ID">配品ID</param>
        /// <returns></returns>
        [AjaxMethod]
        public int ContentDelete(int ID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();
            // The content id goes in the fifth position to fetch that one row; a null list returns
            // -10, the same code as a failed permission check.
            IList<SuiteMenuContentInfo> list = dcSuiteMenu.SuiteMenuContentGet(0, 0, 0, 0, ID);
            if (list == null)
            {
                return -10;
            }

            Rest dcRest = new Rest();
            // Permission is judged by the RestID stored on the row itself, so the client only
            // needs to send the content id.
            if (dcRest.IsManager(list[0].RestID) == false)
            {
                return -10;
            }

            // The fetched entity, not a new one, is handed to the delete.
            int result = dcSuiteMenu.SuiteMenuContentDelete(list[0]);

            return result;
        }
        #endregion

        #region 配品元素


        #region 增加配品元素
        /// <summary>
        /// Returns text: a message for the first failed check, in the order permission, blank name,
        /// negative amount; otherwise the BLL's numeric result as a string. An amount of 0 is
        /// accepted.
        /// </summary>
        [AjaxMethod]           
        public string SuiteMenuElementAdd(int restID, int ID, string Name,
            int ClassID, int Amount, string Note)
        {
            Rest dcRest = new Rest();
            if (dcRest.IsManager(restID) == false)
            {
                return "您没有管理权限";
            }
            if (Name.Trim().Length == 0)
            {
                return "请填写配品名称";
            }
            if (Amount < 0)
            {
                return "提供份数大于等于0";
            }

            SuiteMenu dcSuiteMenu = new SuiteMenu();
            SuiteMenuElementInfo info = new SuiteMenuElementInfo();

            info.RestID = restID;
            info.ID = ID;
            // Name and Note are stored trimmed, so the blank-name check above and the stored value
            // agree.
            info.Name = Name.Trim();
            info.ClassID = ClassID;
            info.Amount = Amount;
            info.Note = Note.Trim();

            return dcSuiteMenu.SuiteMenuElementAdd(info).ToString();
        }
        #endregion


        #region 删除配品元素
        [AjaxMethod]
        public int SuiteMenuElementDelete(int ID)
        {
            SuiteMenu dcSuiteMenu = new SuiteMenu();

            // The element is fetched by id to learn its RestID; a permission failure here returns
            // -1, unlike the -10 used by the content methods.
            IList<SuiteMenuElementInfo> list = dcSuiteMenu.SuiteMenuElementGet(0, 0, 0, ID);

            Rest dcRest = new Rest();
            if (dcRest.IsManager(list[0].RestID) == false)
            {
                return -1;
            }

            int result = dcSuiteMenu.SuiteMenuElementDelete(list[0]);

            return result;
        }
        #endregion

        #endregion

        #endregion
    }

    /// <summary>
    /// Return type of SuiteMenuContentClassGetListTxt, carrying the HTML in ListTxt and the class
    /// entities in List.
    /// </summary>
    public class SuiteMenuContentClassGetListReturnInfo
    {
        public string ListTxt;
        /// <summary>
        /// Starts as an empty list, but SuiteMenuContentClassGetListTxt replaces it with the BLL
        /// result on every call.
        /// </summary>
        public IList<SuiteMenuContentClassInfo> List = new List<SuiteMenuContentClassInfo>();
    }
}
