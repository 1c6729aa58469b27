<%@ Page Language="C#" Inherits="User_Default" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblEmail" runat="server" />
<asp:Label ID="lblName" runat="server" />
<asp:Label ID="tbSex" runat="server" />
<span id="lblGJ" runat="server"></span>
<span id="lblDCL" runat="server"></span>
<span id="lblYD" runat="server"></span>
<span id="lblWC" runat="server"></span>
<span id="lblZF" runat="server"></span>
<span id="lblXJ" runat="server"></span>
<span id="lblTotalIntegral" runat="server"></span>
<span id="lblUsedIntegral" runat="server"></span>
<span id="lblExpendIntegral" runat="server"></span>
</form>
</body>
</html>
