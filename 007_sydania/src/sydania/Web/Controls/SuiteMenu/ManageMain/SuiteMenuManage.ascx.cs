/*
 * Server side of a restaurant's set-meal management screen. Page_Load checks the manager and may
 * redirect. AjaxPro methods then serve the client script: they return HTML strings or data lists
 * for suite-menu classes, menu tables, configurations and their contents. The class and config
 * list methods build two outputs that the client matches up by index or id: a table of tabs or
 * rows, and a separate set of pop-up menu divs. The delete, reorder and table-list methods check
 * Rest.IsManager on a restaurant id before they act. ClearSuitCache drops cached menu entries by
 * key substring.
 */
namespace sydania.Web.Controls.SuiteMenu.ManageMain
{
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using sydania.DataProviders;
using sydania.BLL;
using sydania.Model;
using Rest = sydania.BLL.Rest;
using SuiteMenu = sydania.BLL.SuiteMenu;

using AjaxPro;
using Brettle.Web.NeatUpload;
using sydania.Utility;

using System.Web.SessionState;

public class SuiteMenuManage : UserControl
{
    /// <summary>
    /// Filled from the "restID" query value on every load; Page_Load parses it with int.Parse
    /// several times.
    /// </summary>
    protected HiddenField hidRestID;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Registers the control with AjaxPro so client script can call the [AjaxMethod] members
        // below.
        AjaxPro.Utility.RegisterTypeForAjax(typeof(SuiteMenuManage));
        hidRestID.Value = Global.RequestInt("restID");

        Rest rest = new Rest();
            rest.CheckManger(int.Parse(hidRestID.Value));

            RestInfo r = new RestInfo();
            r = rest.GetInfo(int.Parse(hidRestID.Value));
            // Only restaurants whose SClassId is 3 or more stay on this screen. For example,
            // SClassId 2 is redirected to RestMenuManage.aspx with the same id.
            // Response.Redirect(string) ends the current response.
            if (r.SClassId < 3)
            {
                Response.Redirect("/Rest/Manage/RestMenuManage.aspx?restId=" + hidRestID.Value);
            }

        
    }

    [AjaxMethod]
    public SMClassListReturnInfo SMClassListTxt(int RestID,int deliverTime,int isReserve)
    {
        try
        {
            SuiteMenu sm = new SuiteMenu();
            SuiteMenuClassInfo smClassInfo = new SuiteMenuClassInfo();
            smClassInfo.RestID = RestID;
            //当前选择的外送时间
            smClassInfo.Days = deliverTime;
            smClassInfo.IsReserve = isReserve;
            smClassInfo.MenuID = 0;

                smClassInfo.ID = 0;

            IList<SuiteMenuClassInfo> sMClassInfoList = sm.SuiteMenuClassGet(smClassInfo);

            if (sMClassInfoList != null)
            {
                // Num is the 1-based position in the returned order, so the first class gets 1.
                for (int i = 0; i < sMClassInfoList.Count; i++)
                {
                    sMClassInfoList[i].Num = i + 1;
                }
            }
            //加入未分类
            sMClassInfoList.Add(new SuiteMenuClassInfo(0, RestID, "未分类", 0, "", 0, 0));
            // The appended entry has ID 0 and is always last, which the loop below relies on to
            // give it the add link.
            SMClassListReturnInfo sMClassListReturnInfo = new SMClassListReturnInfo();
            string SMClassString = "";
            string divSMClassMenuItem = "";

            SMClassString += "<table id='tbSMClassList' cellspacing='1' cellpadding='0' bgcolor='#CCCCCC' style='font-size:12px;'>";
            SMClassString += "<tr>";


            if (sMClassInfoList != null)
            {
                // FirstID is the first custom class, or 0 when the query returned none and only
                // the uncategorized entry is present. Count includes that entry, so 3 classes give
                // 4.
                sMClassListReturnInfo.FirstID = sMClassInfoList[0].ID;
                sMClassListReturnInfo.Count = sMClassInfoList.Count;
                for (int i = 0; i < sMClassInfoList.Count; i++)//自定义的类
                {
                    // Tab i and div divSMClassMenu{i} share the loop index, and the client pairs
                    // them through it; the class ID is passed alongside for data calls.
                    SMClassString += "<td class='SMClassTd' onclick='SMClassSelect(" + i + "," + sMClassInfoList[i].ID + ");' onmouseover='SMClassMouseOver(this)' onmouseout='SMClassMouseOut(this)'>";

                    SMClassString += "<a class='SMClassName' id='SMClassName" + i + "' href='javascript:void(0);'>";
                    SMClassString += sMClassInfoList[i].Name;
                    SMClassString += "</a>";
                    SMClassString += "</td>";

                    string currentSMClassStr = "<div id='divSMClassMenu" + i + "' class='dropmenudiv1'>";
                    currentSMClassStr += "<a href='javascript:void(0);' onclick=SMTableEdit(" + RestID + ",0," + sMClassInfoList[i].ID + ")>[添加饭菜]</a>";
                    currentSMClassStr += "<br /><a href='javascript:void(0);' onclick=tb_show('饭菜归类','SuiteMenuTable2Class.aspx?restID=" + RestID + "&smClassID=" + sMClassInfoList[i].ID + "&TB_iframe=true&top=200&height=380&width=600','')>[饭菜归类]</a>";
                    // Every entry but the last gets an edit link for its own ID. The last (the ID
                    // 0 entry) gets an add link calling SMClassEdit(0). With 3 classes, indices
                    // 0–2 edit and index 3 adds.
                    if (i < sMClassInfoList.Count - 1)
                    {
                        currentSMClassStr += "<br /><a href='javascript:void(0);' onclick='SMClassEdit(" + sMClassInfoList[i].ID + ");'>[修改]</a>";
                    }
                    else
                        currentSMClassStr += "<br /><a href='javascript:void(0);' onclick='SMClassEdit(0);'>[添加]</a>";

                    currentSMClassStr += "<br /><a href='javascript:void(0);' onclick='SMClassDelete(" + sMClassInfoList[i].ID + ");'>[删除]</a>";
                    currentSMClassStr += "</div>";

                    divSMClassMenuItem += currentSMClassStr;
                }
            }
            // A fixed management cell closes the row whatever the class count.
            SMClassString += "<td class='SMClassTd ' style='cursor:default;width:50px;'>";
            SMClassString += "<a class='SMClassName' id='lnkSMManageName1' href='javascript:void(0);' title='管理'>管理</a>\n";
            SMClassString += "</td>";

            SMClassString += "</tr>";
            SMClassString += "</table>";


            sMClassListReturnInfo.ListTxt = SMClassString;
            sMClassListReturnInfo.DivSMClassMenu = divSMClassMenuItem;

            return sMClassListReturnInfo;
        }
        catch (Exception ex)
        {
            errorCatchLog.Record(ex.Message.ToString(), "11");
            return null;
        }
    }

    [AjaxMethod]
    public int SuiteMenuClassDelete(int ID)
    {
        SuiteMenu sm = new SuiteMenu();
        SuiteMenuClassInfo sMClassInfo = sm.SuiteMenuClassInfoGet(ID);
        Rest rest = new Rest();
        if (!rest.IsManager(sMClassInfo.RestID))
            return -1;

        int result = sm.SuiteMenuClassDelete(sMClassInfo);
        return result;
    }

    [AjaxMethod]
    public IList<SuiteMenuTableInfo> SuiteMenuTableGet(int restID, int classID, int deliverTime)
    {
        SuiteMenu sm = new SuiteMenu();
        Rest rest = new Rest();
        if (!rest.IsManager(restID))
            return null;
        if (classID > 0)
        {
            SuiteMenuClassInfo suiteMenuClassInfo = new SuiteMenuClassInfo();
            suiteMenuClassInfo = sm.SuiteMenuClassInfoGet(classID);
            if (suiteMenuClassInfo.RestID != restID)
                return null;
        }

        SuiteMenuTableInfo smTable = new SuiteMenuTableInfo();
        smTable.RestID = restID;
        smTable.ClassID = classID;
        smTable.ID = 0;
        smTable.DeliverDay = deliverTime;
        IList<SuiteMenuTableInfo> sMTableInfoList = sm.SuiteMenuTableGet(smTable);
        return sMTableInfoList;
    }

    [AjaxMethod]
    public string TableManage(int ID, int o)
    {
        SuiteMenu sm = new SuiteMenu();
        SuiteMenuTableInfo suiteMenuTable = new SuiteMenuTableInfo();
        suiteMenuTable = sm.SuiteMenuTableGet(ID);

        Rest rest = new Rest();
        // Permission is checked against the stored record's RestID, so the caller only supplies
        // the record ID.
        if (!rest.IsManager(suiteMenuTable.RestID))
            return "您没有管理权限";

        string O = "";
        if (o == 1) O = "delete";
        else if (o == 2) O = "orderDown";
        else if (o == 3) O = "orderUp";
        else
            return "参数错误";
        int result = sm.SuiteMenuTableManage(ID, O);
        // Only BLL results 1 and -1 are passed back as text; any other result yields an empty
        // string.
        string str = "";
        if (result == 1) str = "1";
        else if (result == -1) str = "-1";
        return str;
    }

    #region 配置相关

    /// <summary>
    /// 得到配置列表文本
    /// </summary>
    [AjaxMethod]
    public SMConfigGetListReturnInfo SMConfigGetListTxt(int restID, int SMClassID, int menuID)
    {

        SuiteMenu sm = new SuiteMenu();
        IList<SuiteMenuConfigInfo> conifgInfoList = sm.SuiteMenuConfigGetByMenuID(menuID);

        SMConfigGetListReturnInfo sMConfigListReturnInfo = new SMConfigGetListReturnInfo();
        string divSMConfigMenuItem = "";
        string divSMConfigMenu = "";
        string configList = "";

        configList += "<table width='100%' cellpadding='0' cellspacing='0'>";
        configList += "<tr><th width='120px'>配置名称</th><th>套餐配品</th><th width='35px'>价格</th><th width='30px'>积分</th>";
        if (conifgInfoList != null)
        {
            for (int i = 0; i < conifgInfoList.Count; i++)
            {
                configList += "<tr class='configTd' onmouseover=this.className='configTdOver' onmouseout=this.className='configTd'>";
                configList += "<td class='suiteMenuTd'>";
                // The anchor id SMConfigName{menuID}_{configID} matches the div id
                // divSMConfigMenu{menuID}_{configID} built below.
                configList += "<a id='SMConfigName" + menuID + "_" + conifgInfoList[i].ID + "' class='kcMenuButton' href='javascript:void(0);'>";
                configList += conifgInfoList[i].Name;
                configList += "</a>";
                configList += "</td>";
                configList += "<td class='suiteMenuTd' align=left valign=top id='SMConfigContent" + conifgInfoList[i].ID + "'>";
                // Fills the cell with the grouped selects for this configuration. If the content
                // call returns null, string concatenation treats it as empty and the cell gets no
                // content.
                configList += SuiteMenuContentGetListTxt(conifgInfoList[i].ID,0);
                configList += "</td>";
                configList += "<td class='suiteMenuTd'>";
                configList += conifgInfoList[i].Price.ToString("0.00");
                configList += "</td>";
                configList += "<td class='suiteMenuTd'>";
                // Points column: with RuleMark 0 it shows Price × IntegralCount, otherwise
                // IntegralCount as stored. For example, price 12.5 and IntegralCount 2 give a
                // product of 25 under RuleMark 0, and 2 otherwise.
                if (conifgInfoList[i].RuleMark == 0)
                    configList += (conifgInfoList[i].Price * conifgInfoList[i].IntegralCount);
                else
                    configList += conifgInfoList[i].IntegralCount;
                configList += "</td>";
                configList += "</tr>";

                string currentConfigStr = "<div id='divSMConfigMenu" + menuID + "_" + conifgInfoList[i].ID + "' class='dropmenudiv2'>";
                currentConfigStr += "<a href='javascript:void(0);' onclick=tb_show('配置套餐内容','/SuiteMenu/ManageMain/SuiteMenuContentManage.aspx?restID=" + restID + "&smClassID=" + SMClassID + "&menuID=" + menuID + "&configID=" + conifgInfoList[i].ID + "&TB_iframe=true&height=450&width=730&top=250')>[配品]</a>";
                currentConfigStr += "<br /><a href='javascript:void(0);' onclick=tb_show('修改套餐配置','/SuiteMenu/ManageMain/SuiteMenuConfigAdd.aspx?restID=" + restID + "&smClassID=" + SMClassID + "&menuID=" + menuID + "&configID=" + conifgInfoList[i].ID + "&TB_iframe=true&height=270&width=300&top=250')>[修改]</a>";
                currentConfigStr += "<br /><a href='javascript:SMConfigDelete(" + menuID + "," + conifgInfoList[i].ID + ");'>[删除]</a>";
                currentConfigStr += "</div>";

                divSMConfigMenuItem += currentConfigStr;
            }
        }
        configList += "</table>";

        sMConfigListReturnInfo.ListTxt = configList;
        sMConfigListReturnInfo.DivSMConfigMenuItem = divSMConfigMenuItem;
        sMConfigListReturnInfo.List = conifgInfoList;

        return sMConfigListReturnInfo;
    }
    [AjaxMethod]
    public string SMConfigDelete(int ID)
    {
        SuiteMenu sm = new SuiteMenu();
        SuiteMenuConfigInfo suiteMenuConfig = new SuiteMenuConfigInfo();
        suiteMenuConfig = sm.SuiteMenuConfigGet(ID);
        Rest rest = new Rest();
        if (!rest.IsManager(suiteMenuConfig.RestID))
            return "您没有管理权限";

        int result = sm.SuiteMenuConfigDelete(suiteMenuConfig);
        if (result == 0)
        {
            return "操作失败";
        }
        return result.ToString();
    }
    #endregion
    #region 内容相关

    /// <summary>
    /// 得到内容类别列表
    /// </summary>
    [AjaxMethod]
    public IList<SuiteMenuContentClassInfo> SuiteMenuContentClassGetList()
    {
        SuiteMenu sm = new SuiteMenu();
        IList<SuiteMenuContentClassInfo> contentListRegion = sm.SuiteMenuContentClassGet();

        return contentListRegion;
    }
    [AjaxMethod]
    public string SuiteMenuContentGetListTxt(int configID, int classID)
    {
        SuiteMenu sm = new SuiteMenu();

        SuiteMenuConfigInfo suiteMenuConfig = new SuiteMenuConfigInfo();
        suiteMenuConfig = sm.SuiteMenuConfigGet(configID);
        Rest rest = new Rest();
        if (!rest.IsManager(suiteMenuConfig.RestID))
            return null;

        IList<SuiteMenuContentInfo> contentList = sm.SuiteMenuContentGet(0, 0, configID, classID, 0);
        IList<SuiteMenuContentClassInfo> classList = sm.SuiteMenuContentClassGet();

        string str = "";
        if (classList != null && contentList != null)
        {
            // Groups elements under their class. With classes A and B and elements x and y both in
            // A, the output is a single select holding x and y; B is omitted.
            for (int i = 0; i < classList.Count; i++)
            {
                string selected = "";
                if (contentList != null)
                {
                    for (int j = 0; j < contentList.Count; j++)
                    {
                        if (contentList[j].ClassID == classList[i].ID)
                        {
                            selected += "<option value='" + contentList[j].ElementID + "'>" + contentList[j].ElementName + "</option>";
                        }
                    }
                }
                if (selected.Length > 0)
                {
                    str += "<select>";
                    str += selected;
                    str += "</select>";
                }
            }
            // The wrapper is added whenever both lists are non-null, even if no class matched, so
            // the result is then an empty div rather than "&nbsp;".
            str = "<div style='float:left;text-align:left;'>" + str + "</div>";
        }

        // "&nbsp;" is returned only when either list came back null.
        if (str.Length == 0)
            str = "&nbsp;";

        return str;
    }
    #endregion
    [AjaxMethod]
    public string ClearSuitCache(int RestID)
    {
        try
        {
            IDictionaryEnumerator myEnumerator = System.Web.HttpRuntime.Cache.GetEnumerator();
            if (myEnumerator != null)
            {
                string key = "";
                while (myEnumerator.MoveNext())
                {
                    key = myEnumerator.Key.ToString();
                    if (key.Length > 0)
                    {
                        if (key.Contains(MyCacheInfo.MenuClassListKey) || key.Contains(MyCacheInfo.MealListReturnKey))
                        {
                            MyCache.Remove(key );
                        }
                    }
                }

            }
            return "1";
        }
        catch (Exception ex)
        {
            return ex.Message;
        }
        
    }
}
}
