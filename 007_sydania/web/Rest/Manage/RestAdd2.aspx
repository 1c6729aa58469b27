<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestAdd2" ValidateRequest="false" ContentType="text/html; charset=utf-8" %>
<%@ Register Src="~/Controls/Rest/Manage/RestAdd2.ascx" TagPrefix="uc" TagName="RestAdd2" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册新餐馆：送餐信息</title></head>
<body>
<form id="form1" runat="server">
<uc:RestAdd2 ID="RestAdd2_1" runat="server" />
</form>
</body>
</html>
