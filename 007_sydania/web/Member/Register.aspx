<%@ Page Language="C#" Inherits="sydania.Web.Member.Register" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phUserRegister" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
