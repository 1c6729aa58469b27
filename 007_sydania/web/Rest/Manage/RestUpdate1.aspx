<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestUpdate1" ValidateRequest="false" ContentType="text/html; charset=utf-8" %>
<%@ Register Src="~/Controls/Rest/Manage/RestUpdate1.ascx" TagPrefix="uc" TagName="RestUpdate1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改餐馆信息：基本信息</title></head>
<body>
<form id="form1" runat="server">
<uc:RestUpdate1 ID="RestUpdate1_1" runat="server" />
</form>
</body>
</html>
