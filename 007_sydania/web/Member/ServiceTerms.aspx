<%@ Page Language="C#" Inherits="Member_ServiceTerms" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phServiceTerms" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
