<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderPrintSubmit6" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>打印订单：订单汇总表</title></head>
<body>
<form id="form1" runat="server">
<div id="divPrint"></div>
</form>
<script type="text/javascript">
function Receipt(d) {
    return "<tr><td>" + d.Id + "</td><td>" + d.Address + "</td><td>" + d.Name + " " + d.Phone + "</td><td>" + d.OrderContent + "</td><td>" + (d.Total + d.DeliveryMoney) + "</td><td>" + d.Note + "</td></tr>";
}
(function () {
    var ids = (/[?&]ids=([^&]*)/.exec(location.search) || ["", ""])[1].split(","), html = "";
    for (var i = 0; i < ids.length; i++) {
        var p = ids[i].split("_"), id = parseInt(p[0], 10);
        if (!id) continue;
        var d = (p[1] == "2" ? Rest_Manage_RestOrderPrintSubmit6.GetSuiteMenuOrderInfo(id) : Rest_Manage_RestOrderPrintSubmit6.GetCommonOrderInfo(id)).value;
        if (d != null && d.Id > 0) html += Receipt(d);
    }
    document.getElementById("divPrint").innerHTML = html == "" ? "没有要打印的订单。" : "<table border='1' cellspacing='0'><tr><th>订单号</th><th>送餐地址</th><th>顾客</th><th>订单内容</th><th>应收</th><th>备注</th></tr>" + html + "</table>";
    if (html != "") window.print();
})();
</script>
</body>
</html>
