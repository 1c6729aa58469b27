<%@ Page Language="C#" Inherits="Rest_System_BackupDatabase" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lberror" runat="server" />
</form>
</body>
</html>
