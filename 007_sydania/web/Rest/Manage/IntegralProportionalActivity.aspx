<%@ Page Language="C#" Inherits="Rest_Manage_IntegralProportionalActivity" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="txtAcName" runat="server" />
<asp:TextBox ID="txtActivityIntegral" runat="server" />
<asp:TextBox ID="txtActivityRate" runat="server" />
<asp:TextBox ID="txtEndTime" runat="server" />
<asp:TextBox ID="txtStartTime" runat="server" />
<asp:Button ID="btnActivityAdd" runat="server" OnClick="btnActivityAdd_Click" Text="btnActivityAdd" />
</form>
</body>
</html>
