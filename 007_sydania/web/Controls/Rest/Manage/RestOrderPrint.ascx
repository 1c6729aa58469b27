<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestOrderPrint" %>
<div id="divContent" runat="server">
    <div>
        <label>餐厅：<select id="selPrintRest" onchange="FillPrintAreas()"></select></label>
        <label>楼宇：<select id="selPrintArea"><option value="0">全部楼宇</option></select></label>
        <label>状态：<select id="selPrintState"><option value="-3">全部</option><option value="0" selected="selected">未处理</option><option value="1">已完成</option></select></label>
        <label>送餐日期：<input type="text" id="tbPrintBegin" size="10" /></label>
        <label>至 <input type="text" id="tbPrintEnd" size="10" /></label>
        <input type="button" value="查询订单" onclick="GetPrintOrders()" />
        <input type="button" value="按楼宇统计" onclick="GetPrintAreas()" />
    </div>
    <div id="divPrintList"></div>
    <div>
        <label>打印格式：<select id="selPrintStyle">
            <option value="1">标准小票</option><option value="2">简易小票</option><option value="3">送餐单</option>
            <option value="4">厨房单</option><option value="5">两联小票</option><option value="6">订单汇总表</option>
        </select></label>
        <input type="button" value="打印所选" onclick="PrintSelected()" />
    </div>
</div>
<div id="divDemo" runat="server">您还没有申请打印系统授权，暂不能使用订单打印功能。</div>
<script type="text/javascript">
function $op(id) { return document.getElementById(id); }
function opDate(d) { return d.getFullYear() + "-" + (d.getMonth() + 1) + "-" + d.getDate(); }
function FillPrintAreas() {
    var sel = $op("selPrintArea");
    sel.options.length = 1;
    Controls_Rest_Manage_RestOrderPrint.GetAreaList(parseInt($op("selPrintRest").value, 10), 0, "", 1, -1, function (res) {
        if (res.value == null) return;
        for (var i = 0; i < res.value.Items.length; i++) sel.options.add(new Option(res.value.Items[i].AreaName, res.value.Items[i].AreaId));
    });
}
function GetPrintOrders() {
    Controls_Rest_Manage_RestOrderPrint.GetOrderList(parseInt($op("selPrintRest").value, 10), 0, parseInt($op("selPrintState").value, 10), $op("tbPrintBegin").value, $op("tbPrintEnd").value, 1, 200, parseInt($op("selPrintArea").value, 10), function (res) {
        var div = $op("divPrintList");
        if (res.error) { div.innerHTML = res.error.Message; return; }
        if (res.value == null) { div.innerHTML = "请输入正确的送餐日期！"; return; }
        var list = res.value.GeneralOrderInfos;
        if (list.length == 0) { div.innerHTML = "没有订单。"; return; }
        var html = "<table border='1' cellspacing='0'><tr><th><input type='checkbox' onclick='CheckAllPrint(this.checked)' /></th><th>订单号</th><th>楼宇</th><th>顾客</th><th>订单内容</th><th>金额</th></tr>";
        for (var i = 0; i < list.length; i++) {
            var o = list[i];
            html += "<tr><td><input type='checkbox' name='cbPrintOrder' value='" + o.OrderId + "_" + o.OrderType + "' /></td><td>" + o.OrderId + "</td><td>" + o.AreaName + " " + o.Address
                + "</td><td>" + o.Name + " " + o.Phone + "</td><td>" + o.OrderContent + "</td><td>" + o.Total + "</td></tr>";
        }
        div.innerHTML = html + "</table>";
    });
}
function GetPrintAreas() {
    Controls_Rest_Manage_RestOrderPrint.GetAreaOrderList(parseInt($op("selPrintRest").value, 10), parseInt($op("selPrintState").value, 10), $op("tbPrintBegin").value, $op("tbPrintEnd").value, "", function (res) {
        var div = $op("divPrintList");
        if (res.error || res.value == null) { div.innerHTML = res.error ? res.error.Message : ""; return; }
        var html = "<table border='1' cellspacing='0'><tr><th>楼宇</th><th>订单数</th><th>金额</th><th></th></tr>";
        for (var i = 0; i < res.value.Rows.length; i++) {
            var r = res.value.Rows[i];
            html += "<tr><td>" + r.areaName + "</td><td>" + r.orderCount + "</td><td>" + r.total + "</td><td><a href='javascript:PrintArea(" + r.areaId + ")'>查看订单</a></td></tr>";
        }
        div.innerHTML = html + "</table>";
    });
}
function PrintArea(areaId) {
    $op("selPrintArea").value = areaId;
    GetPrintOrders();
}
function CheckAllPrint(checked) {
    var cb = document.getElementsByName("cbPrintOrder");
    for (var i = 0; i < cb.length; i++) cb[i].checked = checked;
}
function PrintSelected() {
    var cb = document.getElementsByName("cbPrintOrder"), ids = [];
    for (var i = 0; i < cb.length; i++) if (cb[i].checked) ids.push(cb[i].value);
    if (ids.length == 0) { alert("请选择要打印的订单！"); return; }
    window.open("RestOrderPrintSubmit" + $op("selPrintStyle").value + ".aspx?ids=" + ids.join(","));
}
(function () {
    if ($op("selPrintRest") == null) return;
    $op("tbPrintBegin").value = $op("tbPrintEnd").value = opDate(new Date());
    var rests = Controls_Rest_Manage_RestOrderPrint.GetRestList().value || [];
    for (var i = 0; i < rests.length; i++) $op("selPrintRest").options.add(new Option(rests[i].Name, rests[i].RestId));
    FillPrintAreas();
})();
</script>
