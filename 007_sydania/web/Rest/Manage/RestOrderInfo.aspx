<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单详情</title></head>
<body>
<form id="form1" runat="server">
<div id="divOrderInfo"></div>
<input type="button" value="打印" onclick="window.print()" />
</form>
<script type="text/javascript">
(function () {
    var id = parseInt((/[?&]orderId=(\d+)/i.exec(location.search) || ["", "0"])[1], 10), type = (/[?&]type=(\d+)/i.exec(location.search) || ["", "1"])[1];
    var d = (type == "2" ? Rest_Manage_RestOrderInfo.GetSuiteMenuOrderInfo(id) : Rest_Manage_RestOrderInfo.GetCommonOrderInfo(id)).value, div = document.getElementById("divOrderInfo");
    if (d == null || d.Id == 0) { div.innerHTML = "没有这个订单。"; return; }
    var h = "<h3>订单 " + d.Id + "（" + d.RestName + "）</h3>顾客：" + d.Name + " " + d.Phone + "<br/>地址：" + d.Address + "<br/>下单时间：" + d.DateTime.toLocaleString()
        + "<br/>送餐时间：" + d.DeliverDate.toLocaleString() + "<table border='1' cellspacing='0'><tr><th>餐品</th><th>份数</th><th>单价</th><th>小计</th></tr>";
    for (var k = 0; k < d.DetailInfos.length; k++)
        h += "<tr><td>" + d.DetailInfos[k].MenuName + (d.DetailInfos[k].MenuContent ? "（" + d.DetailInfos[k].MenuContent + "）" : "") + "</td><td>" + d.DetailInfos[k].Amount + "</td><td>" + d.DetailInfos[k].Price + "</td><td>" + d.DetailInfos[k].MenuSum + "</td></tr>";
    div.innerHTML = h + "</table>送餐费：" + d.DeliveryMoney + "　应收：" + (d.Total + d.DeliveryMoney) + (d.Note ? "<br/>备注：" + d.Note : "");
})();
</script>
</body>
</html>
