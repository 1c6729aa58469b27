<%@ Page Language="C#" Inherits="private_order" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Private/Order.ascx" TagName="Order" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyTodayOrder.ascx" TagName="MyTodayOrder" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/Top.ascx" TagName="Top" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的订单</title></head>
<body>
<form id="form1" runat="server">
<p>今天的订单：<uc1:Top ID="Top1" runat="server" /> 张</p>
<uc1:MyTodayOrder ID="MyTodayOrder1" runat="server" />
<uc1:Order ID="Order1" runat="server" />
</form>
</body>
</html>
