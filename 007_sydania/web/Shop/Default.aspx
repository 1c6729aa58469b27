<%@ Page Language="C#" Inherits="Shop_Default" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phDeliverAddress" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phDeliverDate" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phDeliverMenu" runat="server"></asp:PlaceHolder>
<input type="hidden" id="hdRestId" runat="server" />
</form>
</body>
</html>
