<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestManage_News" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_News.ascx" TagPrefix="uc" TagName="RestManage_News" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新闻管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestManage_News ID="RestManage_News1" runat="server" />
</form>
</body>
</html>
