<%@ Page Language="C#" Inherits="User_Gift_ExchangeGiftOrderSuccess" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<link rel="stylesheet" type="text/css" id="lnkJFSC" runat="server" />
<div id="Gidstr" runat="server"></div>
</form>
</body>
</html>
