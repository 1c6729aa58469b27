<%@ Page Language="C#" Inherits="Rest_System_Info" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblMsg" runat="server" />
<asp:TextBox ID="txtRecord" runat="server" />
</form>
</body>
</html>
