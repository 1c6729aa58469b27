<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestUpdate2" ValidateRequest="false" ContentType="text/html; charset=utf-8" %>
<%@ Register Src="~/Controls/Rest/Manage/RestUpdate2.ascx" TagPrefix="uc" TagName="RestUpdate2" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改餐馆信息：送餐和营业时间</title></head>
<body>
<form id="form1" runat="server">
<uc:RestUpdate2 ID="RestUpdate2_1" runat="server" />
</form>
</body>
</html>
