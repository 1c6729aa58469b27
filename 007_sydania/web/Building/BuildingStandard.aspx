<%@ Page Language="C#" Inherits="adminweb_Building_BuildingStandard" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>楼宇标准化管理</title></head>
<body>
<form id="form1" runat="server">
<h2>楼宇标准化管理</h2>
<p><label for="selProvince">省份：</label><select id="selProvince" onchange="provinceChange()"><option value="0">选择省份</option></select>
<label for="selCity">城市：</label><select id="selCity" onchange="cityChange()"><option value="0">选择城市</option></select>
<label for="selRegion">城区：</label><select id="selRegion" onchange="regionChange()"><option value="0">选择城区</option></select>
<label for="selZone">片区：</label><select id="selZone"><option value="0">选择片区</option></select></p>
<p><label for="selStand">楼宇：</label><select id="selStand"><option value="0">未标准化的楼宇</option><option value="1">标准楼宇</option><option value="-1">全部楼宇</option></select>
<label for="txtKeyWord">名称关键字：</label><input type="text" id="txtKeyWord" />
<label for="txtStartTime">添加日期从</label><input type="text" id="txtStartTime" size="10" />
<label for="txtEndTime">到</label><input type="text" id="txtEndTime" size="10" />
<input type="button" value="查询" onclick="query(1)" /></p>
<p id="pMsg"></p>
<table border="1" cellspacing="0" cellpadding="3">
<thead><tr><th>ID</th><th>楼宇/小区</th><th>城区</th><th>片区</th><th>地址</th><th>添加时间</th><th>所属标准楼宇</th><th>标准化</th></tr></thead>
<tbody id="tbList"></tbody>
</table>
<p>共 <span id="spCount">0</span> 幢，第 <span id="spPage">1</span> 页 <a href="javascript:query(currPage - 1)">上一页</a> <a href="javascript:query(currPage + 1)">下一页</a></p>
<script type="text/javascript">
var C = adminweb_Building_BuildingStandard, currPage = 1, pageSize = 20, recordCount = 0;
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
function query(page) {
    if (page < 1 || (page > 1 && (page - 1) * pageSize >= recordCount)) return;
    currPage = page;
    var st = byId("txtStartTime").value, et = byId("txtEndTime").value, kw = byId("txtKeyWord").value;
    var r = C.AreaParentIDSelect(0, 0, num("selProvince"), num("selCity"), num("selRegion"), num("selZone"), kw, st, et, pageSize, page, num("selStand"));
    if (r.error) { byId("pMsg").innerHTML = esc(r.error.Message); return; }
    // 可归并到的标准楼宇（同样的区域条件）
    var s = C.AreaStandSelect(num("selProvince"), num("selCity"), num("selRegion"), num("selZone"), "", "", "");
    var opts = "<option value='0'>选择标准楼宇</option>";
    if (s.value) for (var j = 0; j < s.value.Rows.length; j++) opts += "<option value='" + s.value.Rows[j].id + "'>" + esc(s.value.Rows[j].name) + "（" + esc(s.value.Rows[j].zoneName) + "）</option>";
    recordCount = r.value.RecordCount;
    var html = "", rows = r.value.Data.Rows;
    for (var i = 0; i < rows.length; i++) {
        var a = rows[i], stand = a.parentID == a.id;
        html += "<tr><td>" + a.id + "</td><td>" + esc(a.name) + "</td><td>" + esc(a.regionName) + "</td><td>" + esc(a.zoneName) + "</td><td>" + esc(a.address)
            + "</td><td>" + (a.postTime ? a.postTime.toLocaleDateString() : "") + "</td><td>" + (stand ? "（标准楼宇）" : esc(a.parentName)) + "</td><td>"
            + "<select id='selParent" + a.id + "'>" + opts + "</select> <a href='javascript:setParent(" + a.id + ")'>归并</a>"
            + (stand ? "" : " <a href='javascript:setStand(" + a.id + ")'>设为标准楼宇</a>") + "</td></tr>";
    }
    byId("tbList").innerHTML = html;
    byId("spCount").innerHTML = recordCount;
    byId("spPage").innerHTML = currPage;
}
function update(id, parentID) {
    var r = C.AreaParentIDUpdate(id, parentID);
    byId("pMsg").innerHTML = r.value == 1 ? "修改成功！" : "修改失败：只能归并到标准楼宇，且已有楼宇归并于它的标准楼宇不能再归并。";
    if (r.value == 1) query(currPage);
}
function setParent(id) {
    var p = num("selParent" + id);
    if (p == 0) { byId("pMsg").innerHTML = "请选择要归并到的标准楼宇！"; return; }
    update(id, p);
}
function setStand(id) { update(id, id); }
fill(byId("selProvince"), C.ddlProvinceDatabind(), "选择省份");
</script>
</form>
</body>
</html>
