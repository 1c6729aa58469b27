<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderPrintSubmit2" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>打印订单：简易小票</title></head>
<body>
<form id="form1" runat="server">
<div id="divPrint"></div>
</form>
<script type="text/javascript">
function Receipt(d) {
    return "<div>" + d.Id + "　" + d.Address + "　" + d.Name + " " + d.Phone + "<br/>" + d.OrderContent + "<br/>应收：" + (d.Total + d.DeliveryMoney) + "</div><hr/>";
}
(function () {
    var ids = (/[?&]ids=([^&]*)/.exec(location.search) || ["", ""])[1].split(","), html = "";
    for (var i = 0; i < ids.length; i++) {
        var p = ids[i].split("_"), id = parseInt(p[0], 10);
        if (!id) continue;
        var d = (p[1] == "2" ? Rest_Manage_RestOrderPrintSubmit2.GetSuiteMenuOrderInfo(id) : Rest_Manage_RestOrderPrintSubmit2.GetCommonOrderInfo(id)).value;
        if (d != null && d.Id > 0) html += Receipt(d);
    }
    document.getElementById("divPrint").innerHTML = html == "" ? "没有要打印的订单。" : html;
    if (html != "") window.print();
})();
</script>
</body>
</html>
