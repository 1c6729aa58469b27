<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestUpdate3" ValidateRequest="false" ContentType="text/html; charset=utf-8" %>
<%@ Register Src="~/Controls/Rest/Manage/RestUpdate3.ascx" TagPrefix="uc" TagName="RestUpdate3" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改餐馆信息：其他信息</title></head>
<body>
<form id="form1" runat="server">
<uc:RestUpdate3 ID="RestUpdate3_1" runat="server" />
</form>
</body>
</html>
