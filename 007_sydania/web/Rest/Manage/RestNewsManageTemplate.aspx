<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestNewsManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestNewsManageTemplate.ascx" TagPrefix="uc" TagName="RestNewsManageTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:RestNewsManageTemplate ID="RestNewsManageTemplate1" runat="server" />
</form>
</body>
</html>
