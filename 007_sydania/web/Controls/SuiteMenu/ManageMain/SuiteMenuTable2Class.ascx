<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTable2Class" %>
<h3><asp:Label ID="lblRestName" runat="server" /> 饭菜归类</h3>
<input type="hidden" id="hidRestID" runat="server" />
<p><label for="selClass">套餐类别：</label><select id="selClass" onchange="Load()"></select></p>
<table><tr>
<td valign="top">未归入本类的饭菜：<div id="divUnSelect"></div></td>
<td><input type="button" value="加入 &gt;&gt;" onclick="Add()" /><br /><br /><input type="button" value="&lt;&lt; 移出" onclick="Remove()" /></td>
<td valign="top"><label for="selMenuSelect">本类的饭菜：</label><br /><select id="selMenuSelect" multiple="multiple" size="10" style="width:180px"></select></td>
</tr></table>
<p id="pMsg"></p>
<script type="text/javascript">
var pageNo = 1;
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function classID() { return parseInt(byId("selClass").value, 10); }
function ids(sel) { var a = []; for (var i = 0; i < sel.options.length; i++) if (sel.options[i].selected) a.push(sel.options[i].value); return a.join(","); }
var cls = SuiteMenuTable2Class.SuiteMenuClassGet(restID()).value, m = /smClassID=(\d+)/.exec(location.search);
for (var i = 0; cls && i < cls.length; i++) byId("selClass").options.add(new Option(cls[i].Name, cls[i].ID));
if (m) byId("selClass").value = m[1];
function GetList(obj, page) {
    if (page) pageNo = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/SuiteMenu/ManageMain/SuiteMenuTable2ClassUnSelectMenuTemplate.aspx?restID=" + restID() + "&classID=" + classID() + "&pageNo=" + pageNo, false);
    xhr.send(null);
    byId("divUnSelect").innerHTML = xhr.responseText;
}
function Load() {
    GetList(null, 1);
    var r = SuiteMenuTable2Class.SuiteMenuTableGet(restID(), classID()), sel = byId("selMenuSelect");
    sel.options.length = 0;
    if (r.value) for (var i = 0; i < r.value.length; i++) sel.options.add(new Option(r.value[i].Name, r.value[i].ID));
}
function Done(r) {
    byId("pMsg").innerHTML = r.error ? r.error.Message : (parseInt(r.value, 10) > 0 ? "已保存。" : "操作失败！");
    Load();
    if (parent != window && parent.SMTableList) parent.SMTableList();
}
function Add() { var s = ids(byId("divUnSelect").getElementsByTagName("select")[0]); if (s == "") { byId("pMsg").innerHTML = "请先选择饭菜！"; return; } Done(SuiteMenuTable2Class.SuiteMenuListAdd(classID(), s)); }
function Remove() { var s = ids(byId("selMenuSelect")); if (s == "") { byId("pMsg").innerHTML = "请先选择饭菜！"; return; } Done(SuiteMenuTable2Class.SuiteMenuListDelete(classID(), s)); }
if (byId("selClass").options.length > 0) Load();
</script>
