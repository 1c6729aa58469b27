<%@ Page Language="C#" Inherits="Rest_System_Register" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册许可证</title></head>
<body>
<form id="form1" runat="server">
<h2>注册许可证</h2>
<p><label for="txtLicense">许可证号：</label>
<asp:TextBox ID="txtLicense" runat="server" Columns="60" />
<asp:Button ID="Button1" runat="server" Text="注册" OnClick="Button1_Click" />
<asp:Label ID="lblicense" runat="server" ForeColor="Red" /></p>
<p><a href="/Rest/System/Info.aspx">查看授权信息</a></p>
</form>
</body>
</html>
