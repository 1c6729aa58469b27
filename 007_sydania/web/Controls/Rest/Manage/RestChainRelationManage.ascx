<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestChainRelationManage" %>
<h3>连锁店关系</h3>
<div id="divRelationList"></div>
<h3>建立连锁关系</h3>
<p><label for="tbMainRestName">总店名称：</label><input type="text" id="tbMainRestName" /> <input type="button" value="查找" onclick="findRest('Main')" /> <select id="ddlMainRest"></select></p>
<p><label for="tbSubRestName">分店名称：</label><input type="text" id="tbSubRestName" /> <input type="button" value="查找" onclick="findRest('Sub')" /> <select id="ddlSubRest"></select></p>
<p><input type="button" value="设为连锁店" onclick="setChainRelation()" /> <span id="spRelationMsg"></span></p>
<script type="text/javascript">
var Chain = sydania.Web.Controls.Rest.Manage.RestChainRelationManage;
function byId(id) { return document.getElementById(id); }
function findRest(kind) {
    var sel = byId("ddl" + kind + "Rest"), r = Chain.searchRest(byId("tb" + kind + "RestName").value);
    sel.options.length = 0;
    if (r.value) for (var i = 0; i < r.value.Rows.length; i++) sel.options.add(new Option(r.value.Rows[i].Name, r.value.Rows[i].Id));
    if (sel.options.length == 0) sel.options.add(new Option("没有找到您管理的餐馆", "0"));
}
function loadRelationList() {
    var r = Chain.getMyRelationList(), s = "<table border='1' cellspacing='0' cellpadding='3'><tr><th>总店</th><th>分店</th><th>分店状态</th><th>建立时间</th><th>操作</th></tr>";
    if (r.value) for (var i = 0; i < r.value.Rows.length; i++) {
        var row = r.value.Rows[i];
        s += "<tr><td>" + row.mainRestName + "</td><td>" + row.subRestName + "</td><td>" + row.BusinessStateStr + "</td><td>" + (row.addTime ? row.addTime.toLocaleDateString() : "")
            + "</td><td><a href='javascript:deleteChainRelation(" + row.mainRestID + "," + row.subRestID + ")'>解除</a></td></tr>";
    }
    byId("divRelationList").innerHTML = s + "</table>";
}
function setChainRelation() {
    var main = parseInt(byId("ddlMainRest").value || "0"), sub = parseInt(byId("ddlSubRest").value || "0");
    if (main == 0 || sub == 0) { byId("spRelationMsg").innerHTML = "请先查找并选择总店和分店！"; return; }
    var r = Chain.setRelation(main, sub);
    byId("spRelationMsg").innerHTML = r.value > 0 ? "连锁关系已建立。" : (r.value || r.error.Message).replace(/\n/g, "<br />");
    loadRelationList();
}
function deleteChainRelation(main, sub) {
    if (!confirm("确定解除这个连锁关系吗？")) return;
    var r = Chain.deleteRelation(main, sub);
    byId("spRelationMsg").innerHTML = r.value > 0 ? "连锁关系已解除。" : "解除失败！";
    loadRelationList();
}
loadRelationList();
</script>
