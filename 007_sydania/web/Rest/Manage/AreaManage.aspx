<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.AreaManage" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>楼宇与区域管理</title></head>
<body>
<form id="form1" runat="server">
<p><a href="?snum=0">楼宇管理</a> | <a href="?snum=1">省份管理</a> | <a href="?snum=2">城市管理</a> | <a href="?snum=3">地区管理</a> | <a href="?snum=4">片区管理</a></p>
<iframe id="frmMain" src="<%= SrcUrl %>" width="100%" height="800" frameborder="0"></iframe>
</form>
</body>
</html>
