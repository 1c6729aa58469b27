<%@ Page Language="C#" Inherits="adminweb_Login" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员登录</title></head>
<body>
<form id="form1" runat="server">
<h2>管理员登录</h2>
<table>
<tr><td><label for="txtName">用户名：</label></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td><label for="txtPassword">密码：</label></td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
</table>
<p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /> <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
<p><a href="/Building/BuildingStandard.aspx">楼宇标准化管理</a> | <a href="/Building/OrdersBuildingAnalyze.aspx">订单楼宇分布表</a></p>
</form>
</body>
</html>
