<%@ Page Language="C#" Inherits="Shop_NewsView" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phNewsView" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
