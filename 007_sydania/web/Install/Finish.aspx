<%@ Page Language="C#" Inherits="sydania.Web.Install.Finish" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装完成</title></head>
<body>
<form id="form1" runat="server">
<h1>安装完成</h1>
<p>请用管理员邮箱和密码<a href="/Member/Login.aspx">登录</a>。</p>
<p><a href="/">进入首页</a></p>
</form>
</body>
</html>
