<%@ Page Language="C#" Inherits="sydania.Web.Install.InstallIndex" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装向导</title></head>
<body>
<form id="form1" runat="server">
<h1>安装前准备</h1>
<ol>
    <li>准备好数据库服务器的地址、帐号和密码。</li>
    <li>在数据库服务器上建好一个空数据库，安装程序会在其中建立数据表。</li>
    <li>App_Data 目录须可写。</li>
</ol>
<p><a href="InstallInfo.aspx">下一步</a></p>
</form>
</body>
</html>
