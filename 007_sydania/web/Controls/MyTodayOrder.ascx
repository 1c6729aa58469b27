<%@ Control Language="C#" Inherits="Controls_MyTodayOrder" %>
<h3>我今天的订单</h3>
<div id="divMyTodayOrder"></div>
<script type="text/javascript">
function GetMyTodayOrder() {
    Common.GetMyTodayOrder(function (res) {
        var div = document.getElementById("divMyTodayOrder");
        if (res.error) { div.innerHTML = res.error.Message; return; }
        if (res.value == null || res.value.GeneralOrderInfos.length == 0) { div.innerHTML = "您今天还没有订单！"; return; }
        var html = "<ul>";
        for (var i = 0; i < res.value.GeneralOrderInfos.length; i++) {
            var o = res.value.GeneralOrderInfos[i];
            html += "<li>#" + o.OrderId + " " + o.RestName + "：" + o.OrderContent
                + " <a href='javascript:void(0)' onclick='TodayHastenOrder(" + o.OrderId + ")'>催餐</a></li>";
        }
        div.innerHTML = html + "</ul>";
    });
}
function TodayHastenOrder(orderId) {
    var content = prompt("催餐留言：", "请尽快送餐，谢谢！");
    if (content == null) return;
    Common.AppendHastenOrder(orderId, content, function (res) {
        if (res.error) alert(res.error.Message);
        else alert(res.value == "" ? "催餐信息已发送给餐馆！" : res.value);
    });
}
GetMyTodayOrder();
</script>
