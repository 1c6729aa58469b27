<%@ Page Language="C#" Inherits="sydania.Web.Install.Index" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装向导</title></head>
<body>
<form id="form1" runat="server">
<h1>安装向导</h1>
<div id="anzhuang" runat="server">
    <p>本向导在一个已有的数据库中建立网站的数据表，并设置管理员的邮箱和密码。</p>
    <p><a href="InstallIndex.aspx">开始安装</a></p>
</div>
<div id="buanzhuang" runat="server">
    <p>网站已经安装。</p>
    <p><a href="/">进入首页</a></p>
</div>
</form>
</body>
</html>
