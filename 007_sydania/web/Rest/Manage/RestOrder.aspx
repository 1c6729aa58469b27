<%@ Page Language="C#" Inherits="Rest_Manage_RestOrder" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单管理</title></head>
<body>
<form id="form1" runat="server">
<div id="divNewOrder"></div>
<div id="divHasten" style="display:none">
    <b>催餐留言</b>：订单 <span id="spHastenOrder"></span>（<span id="spHastenRest"></span>）<span id="spHastenTime"></span><br />
    <span id="spHastenContent"></span>
    <input type="button" value="已处理催餐" onclick="ReplyHasten()" />
</div>
<p>
    <label><input type="radio" name="rdList" value="today" checked="checked" onclick="GetOrderList(1)" />今日订单</label>
    <label><input type="radio" name="rdList" value="reserve" onclick="GetOrderList(1)" />预订订单</label>
    <label><input type="radio" name="rdList" value="search" onclick="GetOrderList(1)" />按送餐日期</label>
    <label><input type="radio" name="rdList" value="buyer" onclick="GetOrderList(1)" />按顾客</label>
</p>
<div>
    <label>餐厅：<select id="selRest"><option value="0">全部餐厅</option></select></label>
    <label>状态：<select id="selState"><option value="-3">全部</option><option value="0">未处理</option><option value="1">已完成</option><option value="-1">已作废</option><option value="-2">虚假</option></select></label>
    <label>订单号：<input type="text" id="tbOrderId" size="8" /></label>
    <label>送餐日期：<input type="text" id="tbBegin" size="10" /></label>
    <label>至 <input type="text" id="tbEnd" size="10" /></label>
    <label>顾客：<input type="text" id="tbBuyer" size="8" /></label>
    <input type="button" value="查询" onclick="GetOrderList(1)" />
</div>
<div id="divSum"></div>
<div id="divList"></div>
<div id="divPager"></div>
<div id="divDetail"></div>
</form>
<script type="text/javascript">
var roOrders = [], roHasten = null, roStates = { "0": "未处理", "1": "已完成", "-1": "已作废", "-2": "虚假" };
function $ro(id) { return document.getElementById(id); }
function roDate(d) { return d && d.getFullYear ? d.getFullYear() + "-" + (d.getMonth() + 1) + "-" + d.getDate() : ""; }
function roMode() { var r = document.getElementsByName("rdList"); for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; }
function GetOrderList(page) {
    var rest = parseInt($ro("selRest").value, 10), state = parseInt($ro("selState").value, 10), id = parseInt($ro("tbOrderId").value, 10) || 0, mode = roMode(), res;
    if (mode == "today") res = Rest_Manage_RestOrder.GetTodayOrderList(rest, state, id, page, 20);
    else if (mode == "reserve") res = Rest_Manage_RestOrder.GetReservationOrderList(rest, state, page, 20);
    else if (mode == "search") res = Rest_Manage_RestOrder.GetSearchOrderList(rest, state, id, $ro("tbBegin").value, $ro("tbEnd").value, page, 20);
    else res = Rest_Manage_RestOrder.GetBuyerOrderList($ro("tbBuyer").value, page, 20);
    var div = $ro("divList");
    $ro("divPager").innerHTML = "";
    if (res.error) { div.innerHTML = res.error.Message; return; }
    if (res.value == null) { div.innerHTML = "请输入正确的送餐日期！"; return; }
    roOrders = res.value.GeneralOrderInfos;
    if (roOrders.length == 0) { div.innerHTML = "没有订单。"; return; }
    var html = "<table border='1' cellspacing='0'><tr><th>订单号</th><th>餐厅</th><th>顾客</th><th>送餐地址</th><th>订单内容</th><th>金额</th><th>送餐日期</th><th>状态</th><th>操作</th></tr>";
    for (var i = 0; i < roOrders.length; i++) {
        var o = roOrders[i];
        html += "<tr><td><a href='javascript:ShowDetail(" + i + ")'>" + o.OrderId + "</a></td><td>" + o.RestName + "</td><td>" + o.Name + " " + o.Phone + "</td><td>" + o.AreaName + " " + o.Address
            + "</td><td>" + o.OrderContent + "</td><td>" + o.Total + "</td><td>" + roDate(o.DeliverDate) + "</td><td>" + roStates[o.State] + "</td><td>";
        if (o.State == 0)
            html += "<a href='javascript:SetState(" + i + ",1)'>完成</a> <a href='javascript:SetState(" + i + ",-1)'>作废</a> <a href='javascript:SetState(" + i + ",-2)'>虚假</a>";
        html += "</td></tr>";
    }
    div.innerHTML = html + "</table>";
    var p = res.value.GeneralOrderPageInfo, pager = "第 " + p.PageIndex + "/" + p.TotalPage + " 页，共 " + p.TotalCount + " 笔";
    if (p.PageIndex > 1) pager += " <a href='javascript:GetOrderList(" + (p.PageIndex - 1) + ")'>上一页</a>";
    if (p.PageIndex < p.TotalPage) pager += " <a href='javascript:GetOrderList(" + (p.PageIndex + 1) + ")'>下一页</a>";
    $ro("divPager").innerHTML = pager;
    var sum = Rest_Manage_RestOrder.GetOrderSumInfo(rest, $ro("tbBegin").value, $ro("tbEnd").value).value;
    $ro("divSum").innerHTML = sum == null ? "" : $ro("tbBegin").value + " 至 " + $ro("tbEnd").value + "：订单 " + sum.TotalCount + " 笔，共 " + sum.TotalPrice + " 元；已完成 " + sum.SucceedCount + " 笔，共 " + sum.SucceedPrice + " 元";
}
function SetState(i, state) {
    var o = roOrders[i];
    if (!confirm("确定将订单 " + o.OrderId + " 设为“" + roStates[state] + "”吗？")) return;
    var res = Rest_Manage_RestOrder.UpdateOrderState(o.OrderId, state, o.OrderType);
    if (res.error) alert(res.error.Message); else if (res.value != "0") alert(res.value);
    GetOrderList(1);
    CheckNew();
}
function ShowDetail(i) {
    var o = roOrders[i], d = (o.OrderType == 1 ? Rest_Manage_RestOrder.GetCommonOrderInfo(o.OrderId) : Rest_Manage_RestOrder.GetSuiteMenuOrderInfo(o.OrderId)).value;
    if (d == null) return;
    var html = "<h4>订单 " + d.Id + "（" + d.RestName + "）</h4>" + d.Name + " " + d.Phone + "<br/>" + d.Address + "<ul>";
    for (var k = 0; k < d.DetailInfos.length; k++)
        html += "<li>" + d.DetailInfos[k].MenuName + " × " + d.DetailInfos[k].Amount + " = " + d.DetailInfos[k].MenuSum + "</li>";
    $ro("divDetail").innerHTML = html + "</ul>合计：" + d.Total + (d.Note ? "<br/>备注：" + d.Note : "");
}
function CheckNew() {
    Rest_Manage_RestOrder.GetNewOrderCount(function (res) {
        $ro("divNewOrder").innerHTML = res.value > 0 ? "您有 <b>" + res.value + "</b> 笔订单待处理。" : "没有待处理的订单。";
    });
    Rest_Manage_RestOrder.GetFirstHastenOrderInfo(function (res) {
        roHasten = res.value;
        $ro("divHasten").style.display = roHasten == null ? "none" : "";
        if (roHasten == null) return;
        $ro("spHastenOrder").innerHTML = roHasten.OrderId;
        $ro("spHastenRest").innerHTML = roHasten.RestName;
        $ro("spHastenTime").innerHTML = roHasten.PostTime.toLocaleString();
        $ro("spHastenContent").innerHTML = roHasten.UserContent == "" ? "顾客催餐" : roHasten.UserContent;
    });
}
function ReplyHasten() {
    var res = Rest_Manage_RestOrder.UpdateHastenOrderReply(roHasten.Id, 1);
    if (res.error || !res.value) alert("处理失败！");
    CheckNew();
}
(function () {
    var rests = Rest_Manage_RestOrder.GetRestList().value || [];
    for (var i = 0; i < rests.length; i++) $ro("selRest").options.add(new Option(rests[i].Name, rests[i].RestId));
    $ro("tbBegin").value = $ro("tbEnd").value = roDate(new Date());
    GetOrderList(1);
    CheckNew();
    setInterval(CheckNew, 30000);
})();
</script>
</body>
</html>
