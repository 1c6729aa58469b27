<%@ Page Language="C#" Inherits="User_Gift_ExchangeGiftDefault" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="nonew" runat="server" />
<asp:Repeater ID="rep" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
</form>
</body>
</html>
