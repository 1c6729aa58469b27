<%@ Page Language="C#" Inherits="Rest_Manage_RestFlowSheet" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phRestFlowSheet" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
