<%@ Page Language="C#" Inherits="User_Gift_ExchangeGiftOrderSuccess" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>兑换成功</title>
<link rel="stylesheet" type="text/css" id="lnkJFSC" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<h3>兑换成功</h3>
<p>您的礼品兑换已提交，兑换编号：<span id="Gidstr" runat="server"></span>。我们会尽快为您处理。</p>
<p><a href="/User/Gift/IntegralUserExchange.aspx">查看我的兑换记录</a>　<a href="/User/Gift/GiftList.aspx">继续兑换</a>　<a href="/User/UserIntegral.aspx">我的积分</a></p>
</form>
</body>
</html>
