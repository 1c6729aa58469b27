<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestBulletinAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestBulletinAdd.ascx" TagPrefix="uc" TagName="RestBulletinAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:RestBulletinAdd ID="RestBulletinAdd1" runat="server" />
</form>
</body>
</html>
