<%@ Page Language="C#" Inherits="adminweb_Building_AreaEdit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改楼宇/小区地址</title></head>
<body>
<form id="form1" runat="server">
<h2>修改楼宇/小区地址</h2>
<input type="hidden" id="hidId" runat="server" />
<table>
<tr><td><label for="txtName">楼宇/小区名称：</label></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所在区域：</td><td><asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" /></td></tr>
<tr><td><label for="txtAddresss">地址：</label></td><td><asp:TextBox ID="txtAddresss" runat="server" Columns="40" /></td></tr>
<tr><td><label for="txtLabel">标签：</label></td><td><asp:TextBox ID="txtLabel" runat="server" Columns="40" /></td></tr>
</table>
<p><asp:Button ID="btnSub" runat="server" Text="保存" OnClick="btnSub_Click" /></p>
</form>
</body>
</html>
