<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderPrintSubmit1" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>打印订单：标准小票</title></head>
<body>
<form id="form1" runat="server">
<div id="divPrint"></div>
</form>
<script type="text/javascript">
function Receipt(d) {
    var h = "<div><b>" + d.RestName + "</b><br/>订单号：" + d.Id + "<br/>下单时间：" + d.DateTime.toLocaleString() + "<br/>送餐时间：" + d.DeliverDate.toLocaleString()
        + "<br/>顾客：" + d.Name + " " + d.Phone + "<br/>地址：" + d.Address + "<table>";
    for (var k = 0; k < d.DetailInfos.length; k++)
        h += "<tr><td>" + d.DetailInfos[k].MenuName + (d.DetailInfos[k].MenuContent ? "（" + d.DetailInfos[k].MenuContent + "）" : "") + "</td><td>×" + d.DetailInfos[k].Amount + "</td><td>" + d.DetailInfos[k].MenuSum + "</td></tr>";
    return h + "</table>送餐费：" + d.DeliveryMoney + "<br/>应收：" + (d.Total + d.DeliveryMoney) + (d.Note ? "<br/>备注：" + d.Note : "") + "</div><hr/>";
}
(function () {
    var ids = (/[?&]ids=([^&]*)/.exec(location.search) || ["", ""])[1].split(","), html = "";
    for (var i = 0; i < ids.length; i++) {
        var p = ids[i].split("_"), id = parseInt(p[0], 10);
        if (!id) continue;
        var d = (p[1] == "2" ? Rest_Manage_RestOrderPrintSubmit1.GetSuiteMenuOrderInfo(id) : Rest_Manage_RestOrderPrintSubmit1.GetCommonOrderInfo(id)).value;
        if (d != null && d.Id > 0) html += Receipt(d);
    }
    document.getElementById("divPrint").innerHTML = html == "" ? "没有要打印的订单。" : html;
    if (html != "") window.print();
})();
</script>
</body>
</html>
