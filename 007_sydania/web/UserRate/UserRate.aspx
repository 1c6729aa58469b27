<%@ Page Language="C#" Inherits="UserRate_UserRate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>评价订单</title></head>
<body>
<form id="form1" runat="server">
<h2>评价 <span id="spRestName" runat="server"></span></h2>
<p>订单号：<span id="spOrderId" runat="server"></span>　餐馆：<span id="_RName" runat="server"></span></p>
<div id="divRate">
<p>您的评价：
<label><input type="radio" name="rdoAmount" value="1" />好评（加1分）</label>
<label><input type="radio" name="rdoAmount" value="0" />中评（不加分）</label>
<label><input type="radio" name="rdoAmount" value="-1" />差评（减1分）</label></p>
<p><label for="txtEmail">电子邮件：</label><input type="text" id="txtEmail" size="30" /></p>
<p><label for="txtRemark">评价内容：</label><br /><textarea id="txtRemark" rows="4" cols="50"></textarea></p>
<p><input type="button" id="btnRate" value="提交评价" onclick="SaveRate()" /></p>
</div>
<div id="divRateShow"></div>
<p><a href="/Private/MyOrder.aspx">返回我的订单</a></p>
<script type="text/javascript">
var rateId = 0, orderId = parseInt(document.getElementById("<%= spOrderId.ClientID %>").innerHTML, 10);
function ShowRate() {
    var res = UserRate_UserRate.GetUserOrderList(orderId);
    if (res.error) { document.getElementById("divRateShow").innerHTML = res.error.Message; return; }
    var r = res.value;
    if (r == null) return;
    rateId = r.Id;
    document.getElementById("divRateShow").innerHTML = "您已评价：" + r.AmountName + "<br />" + r.Remark + "<br />评价时间：" + r.UpdateTime;
    var radios = document.getElementsByName("rdoAmount");
    for (var i = 0; i < radios.length; i++) radios[i].checked = radios[i].value == r.Amount;
    document.getElementById("txtEmail").value = r.UserEmail;
    document.getElementById("txtRemark").value = r.Remark;
    if (!UserRate_UserRate.CheckOrderInDay(r.UpdateTime).value) {
        document.getElementById("btnRate").disabled = true;
        document.getElementById("divRateShow").innerHTML += "<br />评价已超过7天，不能再修改。";
    } else {
        document.getElementById("btnRate").value = "修改评价";
    }
}
function SaveRate() {
    var amount = -2, radios = document.getElementsByName("rdoAmount");
    for (var i = 0; i < radios.length; i++) if (radios[i].checked) amount = parseInt(radios[i].value, 10);
    var res = UserRate_UserRate.AddOrUpdate(rateId, orderId, amount, document.getElementById("txtEmail").value, document.getElementById("txtRemark").value);
    if (res.error) { alert(res.error.Message); return; }
    if (res.value == -4) { alert("请选择好评、中评或差评！"); return; }
    if (res.value > 0) { alert("评价成功，谢谢您的评价！"); ShowRate(); }
    else alert(res.value == -2 ? "此订单已经评价过了！" : res.value == -1 ? "此订单不存在！" : "评价失败！");
}
ShowRate();
</script>
</form>
</body>
</html>
