<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestMenuManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenuManage.ascx" TagPrefix="uc" TagName="RestMenuManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜品管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestMenuManage ID="RestMenuManage1" runat="server" />
</form>
</body>
</html>
