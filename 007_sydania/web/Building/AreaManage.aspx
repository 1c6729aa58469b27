<%@ Page Language="C#" Inherits="adminweb_Building_AreaManage" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>楼宇管理</title></head>
<body>
<form id="form1" runat="server">
<h2>楼宇管理</h2>
<p><label for="selProvince">省份：</label><select id="selProvince" onchange="provinceChange()"><option value="0">选择省份</option></select>
<label for="selCity">城市：</label><select id="selCity" onchange="cityChange()"><option value="0">选择城市</option></select>
<label for="selRegion">城区：</label><select id="selRegion" onchange="regionChange()"><option value="0">选择城区</option></select>
<label for="selZone">片区：</label><select id="selZone"><option value="0">选择片区</option></select></p>
<p><label for="selState">状态：</label><select id="selState"><option value="-1">全部</option><option value="1" selected="selected">已开放</option><option value="0">已关闭</option></select>
<label for="txtAreaName">楼宇/小区名称：</label><input type="text" id="txtAreaName" />
<input type="button" value="查询" onclick="Query1()" />
<input type="button" value="添加楼宇/小区" onclick="window.open('/Building/AreaAppend.aspx', '_blank', 'width=600,height=500')" /></p>
<p id="pMsg"></p>
<div id="divList" runat="server"></div>
<p>共 <span id="spCount"><%= TotalCount %></span> 条，第 <span id="spPage"><%= CurrPage %></span>/<span id="spPages"><%= TotalPage %></span> 页
<a href="javascript:goPage(-1)">上一页</a> <a href="javascript:goPage(1)">下一页</a></p>
<script type="text/javascript">
var C = adminweb_Building_AreaManage, currPage = <%= CurrPage %>, totalPage = <%= TotalPage %>;
function byId(id) { return document.getElementById(id); }
function fill(sel, r, text) {
    sel.options.length = 0;
    sel.options.add(new Option(text, "0"));
    if (r && r.value) for (var i = 0; i < r.value.Rows.length; i++) sel.options.add(new Option(r.value.Rows[i].name, r.value.Rows[i].id));
}
function provinceChange() { fill(byId("selCity"), C.cityLoad(parseInt(byId("selProvince").value, 10)), "选择城市"); cityChange(); }
function cityChange() { var c = parseInt(byId("selCity").value, 10); fill(byId("selRegion"), c > 0 ? C.regionLoad(c) : null, "选择城区"); regionChange(); }
function regionChange() { var r = parseInt(byId("selRegion").value, 10); fill(byId("selZone"), r > 0 ? C.zoneLoad(r) : null, "选择片区"); }
function getBuildingList() {
    var r = C.GetBuildingList(parseInt(byId("selProvince").value, 10), parseInt(byId("selCity").value, 10), parseInt(byId("selRegion").value, 10),
        parseInt(byId("selZone").value, 10), byId("selState").value, byId("txtAreaName").value, 6, currPage);
    if (r.error) { byId("pMsg").innerHTML = r.error.Message; return; }
    byId("divList").innerHTML = r.value.HtmlStr;
    totalPage = r.value.AreaPageInfo.TotalPage;
    byId("spCount").innerHTML = r.value.AreaPageInfo.TotalCount;
    byId("spPage").innerHTML = currPage;
    byId("spPages").innerHTML = totalPage;
}
function Query1() { currPage = 1; getBuildingList(); }
function goPage(d) { if (currPage + d < 1 || currPage + d > totalPage) return; currPage += d; getBuildingList(); }
function HTMLDeCode(s) { var t = document.createElement("textarea"); t.innerHTML = s; return t.value; }
function updateName(areaId, zoneId, name) {
    var n = prompt("请输入新的楼宇/小区名称：", name);
    if (n == null) return;
    var r = C.UpdateName(areaId, zoneId, n);
    byId("pMsg").innerHTML = r.value == 1 ? "更名成功！" : (r.value == 2 ? "在同一片区中有相同名称的楼宇，请重新填写楼宇/小区名称！" : "更名失败！");
    getBuildingList();
}
function updateState(areaId, state) {
    var r = C.UpdateState(areaId, state == 1 ? "0" : "1");
    byId("pMsg").innerHTML = r.value == 1 ? "修改状态成功！" : "修改状态失败！";
    getBuildingList();
}
function updateAddress(areaId) { window.open("/Building/AreaEdit.aspx?id=" + areaId, "_blank", "width=600,height=400"); }
function upPhoto(areaId) { window.open("/Building/AreaUploadPhoto.aspx?id=" + areaId, "_blank", "width=500,height=400"); }
function DrawImage(img, w, h) {
    if (img.naturalWidth > w || img.naturalHeight > h) {
        var s = Math.min(w / img.naturalWidth, h / img.naturalHeight);
        img.width = img.naturalWidth * s; img.height = img.naturalHeight * s;
    }
}
fill(byId("selProvince"), C.ddlProvinceDatabind(), "选择省份");
</script>
</form>
</body>
</html>
