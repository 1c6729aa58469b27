<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestAdd3" ValidateRequest="false" ContentType="text/html; charset=utf-8" %>
<%@ Register Src="~/Controls/Rest/Manage/RestAdd3.ascx" TagPrefix="uc" TagName="RestAdd3" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册新餐馆：其他信息</title></head>
<body>
<form id="form1" runat="server">
<uc:RestAdd3 ID="RestAdd3_1" runat="server" />
</form>
</body>
</html>
