<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuContentManage" %>
<h3><asp:Label ID="lblRestName" runat="server" />：<asp:Label ID="lblSMClassName" runat="server" /> / <asp:Label ID="lblSMTableName" runat="server" /> / <asp:Label ID="lblSMConfigName" runat="server" /></h3>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidSmClassID" runat="server" />
<asp:HiddenField ID="hidMenuID" runat="server" />
<asp:HiddenField ID="hidConfigID" runat="server" />
<p><label for="<%= selClass.ClientID %>">套餐类别：</label><select id="selClass" runat="server"></select>
<label for="<%= selDeliverTime.ClientID %>">供应日：</label><select id="selDeliverTime" runat="server"></select>
<label for="<%= selMenuTable.ClientID %>">饭菜：</label><select id="selMenuTable" runat="server"></select>
<label for="<%= selConfig.ClientID %>">配置：</label><select id="selConfig" runat="server"></select></p>
<div id="divContentList"></div>
<p><label for="selContentClass">加入到：</label><select id="selContentClass"></select>
<label for="<%= selElementClass.ClientID %>">配品类别：</label><select id="selElementClass" runat="server"></select>
<label for="txtSearch">配品名称：</label><input type="text" id="txtSearch" /> <input type="button" value="查找" onclick="selElementClassChange()" /></p>
<div id="divElementList"></div>
<p id="pMsg"></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function val(id) { return parseInt(byId(id).value, 10) || 0; }
function text(id) { var s = byId(id); return s.selectedIndex >= 0 ? s.options[s.selectedIndex].text : ""; }
function Msg(s) { byId("pMsg").innerHTML = s; }
function Fill(sel, list) { sel.options.length = 0; for (var i = 0; list && i < list.length; i++) sel.options.add(new Option(list[i].Name, list[i].ID)); }
function setDdlByValue(sel, v) { sel.value = v; }
function selClassChange() { Fill(byId("<%= selMenuTable.ClientID %>"), SuiteMenuContentManage.SuiteMenuTableGet(restID(), val("<%= selClass.ClientID %>"), val("<%= selDeliverTime.ClientID %>")).value); selMenuTableChange(); }
function selDeliverTimeChange() { selClassChange(); }
function selMenuTableChange() { Fill(byId("<%= selConfig.ClientID %>"), SuiteMenuContentManage.SuiteMenuConfigGet(val("<%= selMenuTable.ClientID %>")).value); selConfigChange(); }
function selConfigChange() {
    var id = val("<%= selConfig.ClientID %>");
    byId("divContentList").innerHTML = id > 0 ? SuiteMenuContentManage.ContentListAll(restID(), id, text("<%= selMenuTable.ClientID %>"), text("<%= selConfig.ClientID %>")).value : "请先为饭菜添加配置。";
}
function selElementClassChange() {
    var r = SuiteMenuContentManage.SuiteMenuElementGetListReturnTxt(restID(), val("<%= selElementClass.ClientID %>"), byId("txtSearch").value);
    byId("divElementList").innerHTML = r.error ? r.error.Message : r.value;
}
function contentAdd(elementID) {
    var r = SuiteMenuContentManage.ContentAdd(0, restID(), val("<%= selConfig.ClientID %>"), val("selContentClass"), elementID);
    Msg(r.value > 0 ? "配品已加入配置。" : r.value == -10 ? "您没有管理权限" : (r.error ? r.error.Message : "加入失败！"));
    selConfigChange();
}
function contentDelete(id) {
    var r = SuiteMenuContentManage.ContentDelete(id);
    Msg(r.value > 0 ? "配品已移除。" : (r.error ? r.error.Message : "移除失败！"));
    selConfigChange();
}
function SMElementAdd() {
    var name = prompt("请输入新配品的名称：", "");
    if (name == null) return;
    var r = SuiteMenuContentManage.SuiteMenuElementAdd(restID(), 0, name, val("<%= selElementClass.ClientID %>"), 0, "");
    Msg(parseInt(r.value, 10) > 0 ? "配品已添加。" : (r.error ? r.error.Message : r.value));
    selElementClassChange();
}
function SMElementEdit(i, on) {
    byId("SMElementName" + i).style.display = on ? "none" : "";
    byId("txtSMElementName" + i).style.display = on ? "" : "none";
    byId("lnkSMElementAddTo" + i).style.display = on ? "none" : "";
    byId("lnkSMElementSave" + i).style.display = on ? "" : "none";
    byId("spSMElementCancel" + i).style.display = on ? "" : "none";
}
function SMElementModify(i) { SMElementEdit(i, true); }
function SMElementCancel(i) { SMElementEdit(i, false); }
function SMElementSave(i) {
    var id = parseInt(byId("txtSMElementID" + i).value, 10), list = SuiteMenuContentManage.SuiteMenuElementGetList(restID(), val("<%= selElementClass.ClientID %>")).value, e = null;
    for (var k = 0; list && k < list.length; k++) if (list[k].ID == id) e = list[k];
    var r = SuiteMenuContentManage.SuiteMenuElementAdd(restID(), id, byId("txtSMElementName" + i).value, val("<%= selElementClass.ClientID %>"), e ? e.Amount : 0, e ? e.Note : "");
    Msg(parseInt(r.value, 10) > 0 ? "配品已修改。" : (r.error ? r.error.Message : r.value));
    selElementClassChange(); selConfigChange();
}
function SMElementDelete(id) {
    if (!confirm("确定删除这个配品吗？")) return;
    var r = SuiteMenuContentManage.SuiteMenuElementDelete(id);
    Msg(r.value > 0 ? "配品已删除。" : r.value == -1 ? "您没有管理权限" : (r.error ? r.error.Message : "删除失败！"));
    selElementClassChange(); selConfigChange();
}
Fill(byId("selContentClass"), SuiteMenuContentManage.SuiteMenuContentClassGetList().value);
selConfigChange();
selElementClassChange();
</script>
