<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestMenuClassListTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenuClassListTemplate.ascx" TagPrefix="uc" TagName="RestMenuClassListTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:RestMenuClassListTemplate ID="RestMenuClassListTemplate1" runat="server" />
</form>
</body>
</html>
