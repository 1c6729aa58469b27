<%@ Page Language="C#" Inherits="private_MyOrder" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phMyOrder" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
