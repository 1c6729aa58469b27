<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuManage" %>
<h2>套餐管理</h2>
<asp:HiddenField ID="hidRestID" runat="server" />
<p><a href="/Rest/Manage/RestManage_RestMenu.aspx">返回店铺列表</a>　<a href="javascript:SMClassEdit(0)">添加套餐类别</a>　<a href="javascript:tb_show('配品管理', '/SuiteMenu/ManageMain/SuiteMenuElementManage.aspx?restID=' + restID(), '')">配品管理</a>　<a href="javascript:ClearCache()">更新前台套餐</a></p>
<div id="divSMClassList"></div>
<div id="divClassMenus" style="display:none"></div>
<div id="divClassActions"></div>
<div id="divSMTableList"></div>
<p id="pMsg"></p>
<div id="divTB" style="display:none"><hr /><b id="tbTitle"></b>　<a href="javascript:tb_remove()">关闭</a><br /><iframe id="ifrTB" width="100%" height="520" frameborder="0"></iframe></div>
<script type="text/javascript">
var smIndex = 0, smClassID = 0, pageNo = 1;
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function Msg(s) { byId("pMsg").innerHTML = s; }
function tb_show(title, url, x) { byId("tbTitle").innerHTML = title; byId("ifrTB").src = url; byId("divTB").style.display = "block"; }
function tb_remove() { byId("divTB").style.display = "none"; byId("ifrTB").src = "about:blank"; }
function SMClassMouseOver(td) { td.style.backgroundColor = "#eeeeee"; }
function SMClassMouseOut(td) { td.style.backgroundColor = ""; }
function SMClassList() {
    var r = SuiteMenuManage.SMClassListTxt(restID(), 0, -1);
    if (!r.value) { Msg(r.error ? r.error.Message : "读取套餐类别失败！"); return; }
    byId("divSMClassList").innerHTML = r.value.ListTxt;
    byId("divClassMenus").innerHTML = r.value.DivSMClassMenu;
    if (smIndex >= r.value.Count) smIndex = 0;
    byId("SMClassName" + smIndex).parentNode.onclick();
}
function SMClassSelect(i, id) {
    smIndex = i; smClassID = id; pageNo = 1;
    for (var k = 0; byId("SMClassName" + k); k++) byId("SMClassName" + k).style.fontWeight = k == i ? "bold" : "normal";
    byId("divClassActions").innerHTML = "当前类别：" + byId("SMClassName" + i).innerHTML + "　" + byId("divSMClassMenu" + i).innerHTML.replace(/<br\s*\/?>/gi, "　");
    SMTableList();
}
function SMClassEdit(id) { tb_show(id > 0 ? "修改套餐类别" : "添加套餐类别", "/SuiteMenu/ManageMain/SuiteMenuClassAdd.aspx?restID=" + restID() + "&smClassID=" + id, ""); }
function SMClassDelete(id) {
    if (!confirm("确定删除这个套餐类别吗？")) return;
    var r = SuiteMenuManage.SuiteMenuClassDelete(id);
    Msg(r.value == 1 ? "套餐类别已删除。" : r.value == -1 ? "您没有管理权限" : (r.error ? r.error.Message : "删除失败！"));
    smIndex = 0; SMClassList();
}
function SMTableEdit(rid, menuID, classID) { tb_show(menuID > 0 ? "修改饭菜" : "添加饭菜", "/SuiteMenu/ManageMain/SuiteMenuTableAdd.aspx?restID=" + rid + "&menuTableId=" + menuID + "&smClassID=" + classID, ""); }
function SMConfigAdd(menuID) { tb_show("添加套餐配置", "/SuiteMenu/ManageMain/SuiteMenuConfigAdd.aspx?restID=" + restID() + "&smClassID=" + smClassID + "&menuID=" + menuID, ""); }
function SMTableList(obj, page) {
    if (page) pageNo = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/SuiteMenu/ManageMain/SuiteMenuTableTemplate.aspx?restID=" + restID() + "&SMClassID=" + smClassID + "&pageNo=" + pageNo, false);
    xhr.send(null);
    byId("divSMTableList").innerHTML = xhr.responseText;
    var ids = byId("hidIDStr").value.split(",");
    for (var i = 0; i < ids.length; i++) if (ids[i] != "") SMConfigList(parseInt(ids[i], 10));
}
function SMConfigList(menuID) {
    var r = SuiteMenuManage.SMConfigGetListTxt(restID(), smClassID, menuID);
    if (!r.value) return;
    byId("divConfig" + menuID).innerHTML = r.value.ListTxt + "<div id='divConfigMenus" + menuID + "'>" + r.value.DivSMConfigMenuItem + "</div>";
    var divs = byId("divConfigMenus" + menuID).getElementsByTagName("div");
    for (var k = 0; k < divs.length; k++) divs[k].style.display = "none";
}
document.onclick = function (e) {
    var t = e.target;
    if (t.id && t.id.indexOf("SMConfigName") == 0) {
        var d = byId("divSMConfigMenu" + t.id.substring(12));
        d.style.display = d.style.display == "none" ? "block" : "none";
    }
};
function TableManage(id, o) {
    if (o == 1 && !confirm("确定删除这个饭菜吗？")) return;
    var r = SuiteMenuManage.TableManage(id, o);
    if (r.value == "1") SMTableList();
    else Msg(r.value == "-1" ? "操作失败：饭菜下还有配置。" : (r.error ? r.error.Message : r.value));
}
function SMConfigDelete(menuID, id) {
    if (!confirm("确定删除这个配置吗？")) return;
    var r = SuiteMenuManage.SMConfigDelete(id);
    Msg(r.error ? r.error.Message : (r.value == "1" ? "配置已删除。" : r.value));
    SMConfigList(menuID);
}
function ClearCache() { var r = SuiteMenuManage.ClearSuitCache(restID()); Msg(r.value == "1" ? "前台套餐已更新。" : (r.value || r.error.Message)); }
SMClassList();
</script>
