<%@ Page Language="C#" Inherits="Rest_System_Register" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="txtLicense" runat="server" />
<asp:Label ID="lblicense" runat="server" />
</form>
</body>
</html>
