<%@ Page Language="C#" Inherits="Shop_Order_SuccessOrderInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>订餐成功</title>
<link rel="stylesheet" type="text/css" id="lnkCss" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkLib" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkSP" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkSD" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkUT" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<div id="Band" runat="server">
<asp:PlaceHolder ID="phTop" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phSuccessOrderInfo" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phBottom" runat="server"></asp:PlaceHolder>
</div>
</form>
</body>
</html>
