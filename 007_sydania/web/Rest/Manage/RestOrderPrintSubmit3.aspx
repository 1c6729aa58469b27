<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderPrintSubmit3" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>打印订单：送餐单</title></head>
<body>
<form id="form1" runat="server">
<div id="divPrint"></div>
</form>
<script type="text/javascript">
function Receipt(d) {
    return "<div><h2>" + d.Address + "</h2>" + d.Name + "　" + d.Phone + "<br/>订单号：" + d.Id + "　送餐时间：" + d.DeliverDate.toLocaleString()
        + "<br/><b>应收：" + (d.Total + d.DeliveryMoney) + " 元</b>" + (d.Note ? "<br/>备注：" + d.Note : "") + "</div><hr/>";
}
(function () {
    var ids = (/[?&]ids=([^&]*)/.exec(location.search) || ["", ""])[1].split(","), html = "";
    for (var i = 0; i < ids.length; i++) {
        var p = ids[i].split("_"), id = parseInt(p[0], 10);
        if (!id) continue;
        var d = (p[1] == "2" ? Rest_Manage_RestOrderPrintSubmit3.GetSuiteMenuOrderInfo(id) : Rest_Manage_RestOrderPrintSubmit3.GetCommonOrderInfo(id)).value;
        if (d != null && d.Id > 0) html += Receipt(d);
    }
    document.getElementById("divPrint").innerHTML = html == "" ? "没有要打印的订单。" : html;
    if (html != "") window.print();
})();
</script>
</body>
</html>
