<%@ Page Language="C#" Inherits="User_Gift_ExchangeGiftInputOrderInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<span id="lblIntegralExpendValue" runat="server"></span>
<span id="LblIntegralSpreadValue" runat="server"></span>
<span id="spquantity" runat="server"></span>
<div id="gifnum" runat="server"></div>
<div id="gifname" runat="server"></div>
<div id="jiage" runat="server"></div>
<div id="huafei" runat="server"></div>
<div id="jindou" runat="server"></div>
<div id="RMB" runat="server"></div>
<input type="hidden" id="TotalExIt" runat="server" />
<input type="hidden" id="TotalSpIt" runat="server" />
<input type="hidden" id="TotalUserValue" runat="server" />
<input type="text" id="inUserName" runat="server" />
<input type="text" id="Phone" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkJFSC" runat="server" />
</form>
</body>
</html>
