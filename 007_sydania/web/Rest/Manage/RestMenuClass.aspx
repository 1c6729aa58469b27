<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestMenuClass" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenuClass.ascx" TagPrefix="uc" TagName="RestMenuClass" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜品分类</title></head>
<body>
<form id="form1" runat="server">
<uc:RestMenuClass ID="RestMenuClass1" runat="server" />
</form>
</body>
</html>
