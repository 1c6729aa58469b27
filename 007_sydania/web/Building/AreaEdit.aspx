<%@ Page Language="C#" Inherits="adminweb_Building_AreaEdit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hidId" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:TextBox ID="txtLabel" runat="server" />
<asp:TextBox ID="txtAddresss" runat="server" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
</form>
</body>
</html>
