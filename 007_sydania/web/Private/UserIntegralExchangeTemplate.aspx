<%@ Page Language="C#" Inherits="private_UserIntegralExchangeTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblGiftClass" runat="server" />
<input type="hidden" id="hdMyGift" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Repeater ID="rep" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<asp:Label ID="lblMsg" runat="server" />
</form>
</body>
</html>
