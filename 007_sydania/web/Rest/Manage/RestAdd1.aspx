<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestAdd1" ValidateRequest="false" ContentType="text/html; charset=utf-8" %>
<%@ Register Src="~/Controls/Rest/Manage/RestAdd1.ascx" TagPrefix="uc" TagName="RestAdd1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册新餐馆</title></head>
<body>
<form id="form1" runat="server">
<h2>注册新餐馆</h2>
<uc:RestAdd1 ID="RestAdd1_1" runat="server" />
</form>
</body>
</html>
