<%@ Page Language="C#" Inherits="User_Gift_ExchangeGiftInputOrderInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>填写兑换信息</title>
<link rel="stylesheet" type="text/css" id="lnkJFSC" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<h3>填写兑换信息</h3>
<p>您的可用积分：<span id="lblIntegralExpendValue" runat="server"></span>　金豆：<span id="LblIntegralSpreadValue" runat="server"></span></p>
<h4>兑换的礼品</h4>
<p>礼品名称：<span id="gifname" runat="server"></span>　兑换数量：<span id="gifnum" runat="server"></span></p>
<div id="jiage" runat="server"></div>
<div id="huafei" runat="server"></div>
<div id="jindou" runat="server"></div>
<div id="RMB" runat="server"></div>
<span id="spquantity" runat="server" style="display:none"></span>
<input type="hidden" id="TotalExIt" runat="server" />
<input type="hidden" id="TotalSpIt" runat="server" />
<input type="hidden" id="TotalUserValue" runat="server" />
<h4>收件信息</h4>
<p>我的地址：<select id="selAddress" onchange="SelectAddress()"><option value="">请选择</option></select></p>
<p>收件人：<input type="text" id="inUserName" runat="server" maxlength="50" /></p>
<p>电话：<input type="text" id="Phone" runat="server" maxlength="50" /></p>
<p>地址：<input type="text" id="txtAddress" size="50" maxlength="200" /></p>
<p>邮编：<input type="text" id="txtPostCode" size="8" maxlength="20" /></p>
<p>备注：<input type="text" id="txtNote" size="50" /></p>
<p><input type="button" value="确认兑换" onclick="SubmitOrder()" /> <a href="/User/Gift/GiftList.aspx">返回积分商城</a></p>
</form>
<script type="text/javascript">
var addresses = [];
function LoadAddress() {
    var r = User_Gift_ExchangeGiftInputOrderInfo.GetAddressList();
    if (r.error || r.value == null) return;
    addresses = r.value;
    var sel = document.getElementById("selAddress");
    for (var i = 0; i < addresses.length; i++)
        sel.options.add(new Option(addresses[i].ContactPerson + " " + addresses[i].Address, i));
}
function SelectAddress() {
    var i = document.getElementById("selAddress").value;
    if (i == "") return;
    var a = addresses[i];
    document.getElementById("<%= inUserName.ClientID %>").value = a.ContactPerson;
    document.getElementById("<%= Phone.ClientID %>").value = a.ContactMobile || a.ContactPhone;
    document.getElementById("txtAddress").value = a.Address;
}
function SubmitOrder() {
    var name = document.getElementById("<%= inUserName.ClientID %>").value, phone = document.getElementById("<%= Phone.ClientID %>").value;
    var address = document.getElementById("txtAddress").value;
    var r = User_Gift_ExchangeGiftInputOrderInfo.Add("<%= Gid %>", "<%= Quantity %>", name, phone, address,
        document.getElementById("txtPostCode").value, document.getElementById("txtNote").value,
        parseFloat(document.getElementById("<%= TotalExIt.ClientID %>").value), parseFloat(document.getElementById("<%= TotalUserValue.ClientID %>").value),
        parseFloat(document.getElementById("<%= TotalSpIt.ClientID %>").value));
    if (r.error) { alert(r.error.Message); return; }
    if (/^\d+$/.test(r.value)) location.href = "/User/Gift/ExchangeGiftOrderSuccess.aspx?Gid=" + r.value;
    else alert(r.value);
}
LoadAddress();
</script>
</body>
</html>
