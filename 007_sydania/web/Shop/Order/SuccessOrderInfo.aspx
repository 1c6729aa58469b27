<%@ Page Language="C#" Inherits="Shop_Order_SuccessOrderInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<link rel="stylesheet" type="text/css" id="lnkUT" runat="server" />
<asp:PlaceHolder ID="phTop" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phSuccessOrderInfo" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phBottom" runat="server"></asp:PlaceHolder>
<div id="Band" runat="server"></div>
</form>
</body>
</html>
