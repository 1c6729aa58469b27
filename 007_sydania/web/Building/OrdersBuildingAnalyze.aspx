<%@ Page Language="C#" Inherits="adminweb_Building_OrdersBuildingAnalyze" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单楼宇分布表</title></head>
<body>
<form id="form1" runat="server">
<h2>订单楼宇分布表</h2>
<p><label for="selProvince">省份：</label><select id="selProvince" onchange="provinceChange()"><option value="0">选择省份</option></select>
<label for="selCity">城市：</label><select id="selCity" onchange="cityChange()"><option value="0">选择城市</option></select>
<label for="selRegion">城区：</label><select id="selRegion" onchange="regionChange()"><option value="0">选择城区</option></select>
<label for="selZone">片区：</label><select id="selZone"><option value="0">选择片区</option></select></p>
<p><label for="selOrderType">订单类型：</label><select id="selOrderType"><option value="0">全部</option><option value="1">普通订单</option><option value="2">套餐订单</option></select>
<label for="selOrderState">订单状态：</label><select id="selOrderState"><option value="-3">全部</option><option value="0">未处理</option><option value="1">已完成</option><option value="-1">已作废</option><option value="-2">虚假订单</option></select>
<label for="selType">统计：</label><select id="selType"><option value="1">按户数</option><option value="2">按单量</option></select>
<label for="txtStartDate">送餐日期从</label><input type="text" id="txtStartDate" size="10" />
<label for="txtEndDate">到</label><input type="text" id="txtEndDate" size="10" />
<input type="button" value="统计" onclick="query(1)" /></p>
<p id="pMsg"></p>
<table border="1" cellspacing="0" cellpadding="3">
<thead><tr><th><a href="javascript:sortBy('areaName')">楼宇/小区</a></th><th>城区</th><th>片区</th><th><a href="javascript:sortBy('userCount')">下单户数</a></th><th><a href="javascript:sortBy('orderCount')">订单数</a></th><th><a href="javascript:sortBy('total')">金额</a></th></tr></thead>
<tbody id="tbList"></tbody>
<tfoot><tr><td colspan="3">合计（<span id="spAreas">0</span> 幢楼宇）</td><td id="tdUsers">0</td><td id="tdOrders">0</td><td id="tdTotal">0</td></tr></tfoot>
</table>
<p>第 <span id="spPage">1</span> 页 <a href="javascript:query(currPage - 1)">上一页</a> <a href="javascript:query(currPage + 1)">下一页</a></p>
<script type="text/javascript">
var C = adminweb_Building_OrdersBuildingAnalyze, currPage = 1, pageSize = 20, recordCount = 0, sortStr = "";
function byId(id) { return document.getElementById(id); }
function num(id) { return parseInt(byId(id).value, 10); }
function esc(s) { var d = document.createElement("div"); d.appendChild(document.createTextNode(s == null ? "" : s)); return d.innerHTML; }
function fill(sel, r, text) {
    sel.options.length = 0;
    sel.options.add(new Option(text, "0"));
    if (r && r.value) for (var i = 0; i < r.value.Rows.length; i++) sel.options.add(new Option(r.value.Rows[i].name, r.value.Rows[i].id));
}
function provinceChange() { fill(byId("selCity"), C.cityLoad(num("selProvince")), "选择城市"); cityChange(); }
function cityChange() { fill(byId("selRegion"), num("selCity") > 0 ? C.regionLoad(num("selCity")) : null, "选择城区"); regionChange(); }
function regionChange() { fill(byId("selZone"), num("selRegion") > 0 ? C.zoneLoad(num("selRegion")) : null, "选择片区"); }
function sortBy(col) { sortStr = sortStr == col + " desc" ? col + " asc" : col + " desc"; query(1); }
function query(page) {
    if (page < 1 || (page > 1 && (page - 1) * pageSize >= recordCount)) return;
    currPage = page;
    var sd = byId("txtStartDate").value, ed = byId("txtEndDate").value;
    var r = C.GetOrderBuildingList(num("selProvince"), num("selCity"), num("selRegion"), num("selZone"), 0, num("selOrderType"), num("selOrderState"), sd, ed, pageSize, page, sortStr, num("selType"));
    if (r.error) { byId("pMsg").innerHTML = esc(r.error.Message); return; }
    recordCount = r.value.RecordCount;
    var html = "", rows = r.value.Data.Rows;
    for (var i = 0; i < rows.length; i++)
        html += "<tr><td>" + esc(rows[i].areaName) + "</td><td>" + esc(rows[i].regionName) + "</td><td>" + esc(rows[i].zoneName) + "</td><td>" + rows[i].userCount + "</td><td>" + rows[i].orderCount + "</td><td>" + rows[i].total + "</td></tr>";
    byId("tbList").innerHTML = html || "<tr><td colspan='6'>没有订单</td></tr>";
    byId("spPage").innerHTML = currPage;
    var t = C.GetOrderBuildingTotal(num("selProvince"), num("selCity"), num("selRegion"), num("selZone"), num("selOrderType"), num("selOrderState"), sd, ed, num("selType"));
    if (t.value) { byId("spAreas").innerHTML = t.value.areaCount; byId("tdUsers").innerHTML = t.value.userCount; byId("tdOrders").innerHTML = t.value.orderCount; byId("tdTotal").innerHTML = t.value.total; }
    byId("pMsg").innerHTML = "";
}
fill(byId("selProvince"), C.ddlProvinceDatabind(), "选择省份");
</script>
</form>
</body>
</html>
