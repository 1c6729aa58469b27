<%@ Page Language="C#" Inherits="private_MyOrder" ValidateRequest="false" %>
<%@ Register Src="~/Controls/MyDelivery/Top.ascx" TagName="Top" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的订单</title></head>
<body>
<form id="form1" runat="server">
<p>今天的订单：<uc1:Top ID="Top1" runat="server" /> 张</p>
<asp:PlaceHolder ID="phMyOrder" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
