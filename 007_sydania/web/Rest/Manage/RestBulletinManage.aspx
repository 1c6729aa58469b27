<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestBulletinManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestBulletinManage.ascx" TagPrefix="uc" TagName="RestBulletinManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公告管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestBulletinManage ID="RestBulletinManage1" runat="server" />
</form>
</body>
</html>
