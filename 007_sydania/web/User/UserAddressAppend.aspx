<%@ Page Language="C#" Inherits="User_UserAddressAppend" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<input type="text" id="tbTypeName" runat="server" />
</form>
</body>
</html>
