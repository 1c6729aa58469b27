<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestMenuAdd" ValidateRequest="false" ClientTarget="uplevel" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenuAdd.ascx" TagPrefix="uc" TagName="RestMenuAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:RestMenuAdd ID="RestMenuAdd1" runat="server" />
</form>
</body>
</html>
