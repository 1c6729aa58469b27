<%@ Control Language="C#" Inherits="Controls_Private_Order" %>
<input type="hidden" id="hidToday" runat="server" />
<input type="hidden" id="hidTomorrow" runat="server" />
<h2>我的订单</h2>
<p>送餐日期：从 <input type="text" id="txtBeginDate" size="12" /> 到 <input type="text" id="txtEndDate" size="12" />
<input type="button" value="查询" onclick="SearchOrder(1)" />
<input type="button" value="今天" onclick="SetDate(hidToday)" />
<input type="button" value="明天" onclick="SetDate(hidTomorrow)" />
<input type="button" value="全部" onclick="SetDate('')" /></p>
<div id="divOrderList"></div>
<div id="divOrderPage"></div>
<script type="text/javascript">
var hidToday = document.getElementById("<%= hidToday.ClientID %>").value;
var hidTomorrow = document.getElementById("<%= hidTomorrow.ClientID %>").value;
var orderStates = { "0": "待处理", "1": "已完成", "-1": "已作废", "-2": "虚假" };
function FormatDate(d) {
    function p(n) { return n < 10 ? "0" + n : n; }
    return d.getFullYear() + "-" + p(d.getMonth() + 1) + "-" + p(d.getDate()) + " " + p(d.getHours()) + ":" + p(d.getMinutes());
}
function SetDate(d) {
    document.getElementById("txtBeginDate").value = d;
    document.getElementById("txtEndDate").value = d;
    SearchOrder(1);
}
function SearchOrder(pageIndex) {
    var res = Controls_Private_Order.SearchOrderList(document.getElementById("txtBeginDate").value, document.getElementById("txtEndDate").value, pageIndex, 10);
    var list = document.getElementById("divOrderList"), page = document.getElementById("divOrderPage");
    if (res.error) { list.innerHTML = res.error.Message; return; }
    if (res.value == null) { list.innerHTML = "日期格式不正确，请按“年-月-日”填写！"; page.innerHTML = ""; return; }
    var orders = res.value.GeneralOrderInfos;
    if (orders.length == 0) { list.innerHTML = "没有找到订单。"; page.innerHTML = ""; return; }
    var html = "<table border='1'><tr><th>订单号</th><th>餐馆</th><th>餐品内容</th><th>金额（元）</th><th>下单时间</th><th>送餐时间</th><th>状态</th><th>操作</th></tr>";
    for (var i = 0; i < orders.length; i++) {
        var o = orders[i];
        html += "<tr><td><a href='/Shop/Order/SuccessOrderInfo.aspx?orderId=" + o.OrderId + "&restid=" + o.RestId + "'>" + o.OrderId + "</a></td>"
            + "<td><a href='/Rest/" + o.RestId + ".shtml'>" + o.RestName + "</a></td><td>" + o.OrderContent + "</td>"
            + "<td>" + (o.Total + o.DeliveryMoney).toFixed(2) + "</td><td>" + FormatDate(o.DateTime) + "</td><td>" + FormatDate(o.DeliverDate) + "</td>"
            + "<td>" + (orderStates[o.State] || "未知") + "</td><td>";
        if (o.State == 0) html += "<a href='javascript:void(0)' onclick='CancelOrder(" + o.OrderId + "," + o.OrderType + ")'>取消订单</a> ";
        if (o.State == 1) html += "<a href='javascript:void(0)' onclick='HastenOrder(" + o.OrderId + ")'>催餐</a> ";
        html += "<a id='rate" + o.OrderId + "' href='/UserRate/UserRate.aspx?orderId=" + o.OrderId + "'>评价</a></td></tr>";
    }
    list.innerHTML = html + "</table>";
    var pi = res.value.GeneralOrderPageInfo;
    page.innerHTML = "共" + pi.TotalCount + "张订单，第" + pi.PageIndex + "/" + pi.TotalPage + "页 "
        + (pi.PageIndex > 1 ? "<a href='javascript:SearchOrder(" + (pi.PageIndex - 1) + ")'>上一页</a> " : "")
        + (pi.PageIndex < pi.TotalPage ? "<a href='javascript:SearchOrder(" + (pi.PageIndex + 1) + ")'>下一页</a>" : "");
    for (var i = 0; i < orders.length; i++) {
        (function (id) {
            Controls_Private_Order.CheckOrderAmount(id, function (r) { if (!r.error && r.value > 0) document.getElementById("rate" + id).innerHTML = "已评价"; });
        })(orders[i].OrderId);
    }
}
function CancelOrder(orderId, orderType) {
    if (!confirm("确定要取消订单 " + orderId + " 吗？")) return;
    var res = Controls_Private_Order.CancelOrder(orderId, orderType);
    if (res.error) alert(res.error.Message);
    else if (res.value) { alert("订单已取消！"); SearchOrder(1); }
    else alert("取消失败：此订单已被餐馆处理或已取消。");
}
function HastenOrder(orderId) {
    var content = prompt("催餐留言：", "请尽快送餐，谢谢！");
    if (content == null) return;
    var res = Common.AppendHastenOrder(orderId, content);
    if (res.error) alert(res.error.Message);
    else alert(res.value == "" ? "催餐信息已发送给餐馆！" : res.value);
}
SearchOrder(1);
</script>
