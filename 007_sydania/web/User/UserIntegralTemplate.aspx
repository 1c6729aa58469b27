<%@ Page Language="C#" Inherits="user_UserIntegralTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblMsg" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Repeater ID="rep" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
</form>
</body>
</html>
