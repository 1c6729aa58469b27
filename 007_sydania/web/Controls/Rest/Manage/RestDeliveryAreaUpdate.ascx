<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestDeliveryAreaUpdate" %>
<input type="hidden" id="hidShopId" runat="server" />
<h3>送达的楼宇</h3>
<p>已设置送达楼宇：<span id="spTotalCount"><%= TotalCount %></span> 个　<label for="tbSearchName">楼宇名称：</label><input type="text" id="tbSearchName" /> <input type="button" value="查找" onclick="loadDeliverArea(1)" /></p>
<div id="divDeliveryArea" runat="server"></div>
<p id="pPager"></p>
<p>选中的楼宇：<label for="tbDeliverMoney">起送标准（元）</label><input type="text" id="tbDeliverMoney" size="4" /> <label for="tbResponseTime">响应时间（分钟）</label><input type="text" id="tbResponseTime" size="4" />
<input type="button" value="修改起送标准和响应时间" onclick="deliverAreaUpdate()" /> <input type="button" value="删除" onclick="deliverAreaDelete()" /></p>
<h3>添加送达的楼宇</h3>
<p><select id="ddlAreaProvince" onchange="areaProvinceChanged()"></select> <select id="ddlAreaCity" onchange="areaCityChanged()"></select> <select id="ddlAreaRegion" onchange="areaRegionChanged()"></select> <select id="ddlAreaZone" onchange="loadAreaList()"></select>
<label for="tbAreaName">楼宇名称：</label><input type="text" id="tbAreaName" /> <input type="button" value="查找" onclick="loadAreaList()" /></p>
<div id="divAreaList"></div>
<p><label for="tbAddMoney">起送标准（元）</label><input type="text" id="tbAddMoney" size="4" value="0" /> <label for="tbAddTime">响应时间（分钟）</label><input type="text" id="tbAddTime" size="4" value="30" />
<input type="button" value="添加选中的楼宇" onclick="deliverAreaAdd()" /> <span id="spDeliverAreaMsg"></span></p>
<script type="text/javascript">
var DeliverArea = Controls_Rest_Manage_RestDeliveryAreaUpdate;
var shopId = parseInt(document.getElementById("<%= hidShopId.ClientID %>").value), areaCount = <%= AreaCount %>, sortType = -1, pageIndex = 1, totalPage = <%= TotalPage %>;
function byId(id) { return document.getElementById(id); }
function showMsg(s) { byId("spDeliverAreaMsg").innerHTML = s; }
function fillSelect(sel, r, first) {
    sel.options.length = 0;
    sel.options.add(new Option(first, "0"));
    if (r && r.value) for (var i = 0; i < r.value.Rows.length; i++) sel.options.add(new Option(r.value.Rows[i].name, r.value.Rows[i].id));
}
function areaProvinceChanged() { var v = parseInt(byId("ddlAreaProvince").value); fillSelect(byId("ddlAreaCity"), v > 0 ? DeliverArea.cityLoad(v) : null, "城市"); areaCityChanged(); }
function areaCityChanged() { var v = parseInt(byId("ddlAreaCity").value); fillSelect(byId("ddlAreaRegion"), v > 0 ? DeliverArea.regionLoad(v) : null, "地区"); areaRegionChanged(); }
function areaRegionChanged() { var v = parseInt(byId("ddlAreaRegion").value); fillSelect(byId("ddlAreaZone"), v > 0 ? DeliverArea.zoneLoad(v) : null, "片区"); loadAreaList(); }
function loadAreaList() {
    var r = DeliverArea.GetAreaList(parseInt(byId("ddlAreaProvince").value), parseInt(byId("ddlAreaCity").value), shopId,
        parseInt(byId("ddlAreaRegion").value), parseInt(byId("ddlAreaZone").value), byId("tbAreaName").value);
    byId("divAreaList").innerHTML = r.value || r.error.Message;
}
function loadDeliverArea(page) {
    var r = DeliverArea.DeliverAreaLoad(shopId, byId("tbSearchName").value, page, 15, sortType);
    if (r.error) { showMsg(r.error.Message); return; }
    pageIndex = r.value.PageInfo.PageIndex; totalPage = r.value.PageInfo.TotalPage;
    byId("<%= divDeliveryArea.ClientID %>").innerHTML = r.value.HtmlStr;
    showPager();
    byId("spTotalCount").innerHTML = DeliverArea.GetAllowDeliverAreaCount(shopId, areaCount).value;
}
function showPager() {
    var s = "";
    if (totalPage > 1) {
        s = "第 " + pageIndex + "/" + totalPage + " 页 ";
        if (pageIndex > 1) s += "<a href='javascript:loadDeliverArea(" + (pageIndex - 1) + ")'>上一页</a> ";
        if (pageIndex < totalPage) s += "<a href='javascript:loadDeliverArea(" + (pageIndex + 1) + ")'>下一页</a>";
    }
    byId("pPager").innerHTML = s;
}
function Sort(n) { sortType = n; loadDeliverArea(pageIndex); }
function alls() {
    var items = document.getElementsByName("item");
    for (var i = 0; i < items.length; i++) items[i].checked = byId("cbxAll").checked;
}
function checkedIds() {
    var ids = [], items = document.getElementsByName("item");
    for (var i = 0; i < items.length; i++) if (items[i].checked) ids.push(items[i].value);
    return ids.join(",");
}
function intValue(id, name) {
    var v = byId(id).value.replace(/\s/g, "");
    if (!/^\d+$/.test(v)) { alert("请填写" + name + "（整数）！"); return -1; }
    return parseInt(v);
}
function deliverAreaAdd() {
    var sel = byId("ddlAreaList"), ids = [];
    if (sel) for (var i = 0; i < sel.options.length; i++) if (sel.options[i].selected) ids.push(sel.options[i].value);
    if (ids.length == 0) { alert("请先选择要添加的楼宇！"); return; }
    var money = intValue("tbAddMoney", "起送标准"), time = intValue("tbAddTime", "响应时间");
    if (money < 0 || time < 0) return;
    var r = DeliverArea.DeliverAreaAdd(shopId, ids.join(","), time, money);
    showMsg(r.value > 0 ? "已添加 " + ids.length + " 个楼宇。" : "添加失败！" + (r.error ? r.error.Message : ""));
    loadAreaList(); loadDeliverArea(pageIndex);
}
function deliverAreaUpdate() {
    var ids = checkedIds();
    if (ids == "") { alert("请先在列表里选择楼宇！"); return; }
    var money = intValue("tbDeliverMoney", "起送标准"), time = intValue("tbResponseTime", "响应时间");
    if (money < 0 || time < 0) return;
    var r = DeliverArea.DeliverAreaUpdate(ids, time, money);
    showMsg(r.value > 0 ? "修改成功。" : "修改失败！" + (r.error ? r.error.Message : ""));
    loadDeliverArea(pageIndex);
}
function deliverAreaDelete() {
    var ids = checkedIds();
    if (ids == "") { alert("请先在列表里选择楼宇！"); return; }
    if (!confirm("确定不再送达选中的楼宇吗？")) return;
    var r = DeliverArea.DeliverAreaDelete(ids);
    showMsg(r.value == 2 ? "删除成功。" : r.value == 1 ? "已有订单送往这些楼宇，不能删除！" : "删除失败！" + (r.error ? r.error.Message : ""));
    loadAreaList(); loadDeliverArea(pageIndex);
}
fillSelect(byId("ddlAreaProvince"), DeliverArea.ddlProvinceDatabind(), "省");
areaProvinceChanged();
showPager();
</script>
