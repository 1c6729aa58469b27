<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestBulletinModify" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestBulletinAdd.ascx" TagPrefix="uc" TagName="RestBulletinAdd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>修改公告</title></head>
<body>
<form id="form1" runat="server">
<uc:RestBulletinAdd ID="RestBulletinAdd1" runat="server" />
</form>
</body>
</html>
