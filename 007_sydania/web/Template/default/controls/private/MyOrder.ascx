<%@ Control Language="C#" Inherits="Controls_Private_MyOrder" %>
<h2>我的订单</h2>
<div id="OrderList" runat="server"></div>
<script type="text/javascript">
function cancelOrder(orderId, orderType) {
    if (!confirm("确定要取消订单 " + orderId + " 吗？")) return;
    var res = orderType == 2 ? Controls_Private_MyOrder.CancelSuiteMenuOrder(orderId) : Controls_Private_MyOrder.CancelCommonOrder(orderId);
    if (res.error) alert(res.error.Message);
    else if (res.value) { alert("订单已取消！"); location.reload(); }
    else alert("取消失败：此订单已被餐馆处理或已取消。");
}
</script>
