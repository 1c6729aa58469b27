<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestNewsManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestNewsManage.ascx" TagPrefix="uc" TagName="RestNewsManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新闻管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestNewsManage ID="RestNewsManage1" runat="server" />
</form>
</body>
</html>
