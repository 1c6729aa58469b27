<%@ Page Language="C#" Inherits="sydania.Web.Install.InstallFaile" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装失败</title></head>
<body>
<form id="form1" runat="server">
<h1>安装失败</h1>
<p>请检查数据库服务器、帐号、密码，以及数据库是否已经建好，然后<a href="InstallInfo.aspx">重新安装</a>。</p>
</form>
</body>
</html>
