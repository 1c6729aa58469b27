<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.AreaModify" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/AreaAdd.ascx" TagPrefix="uc" TagName="AreaAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改楼宇</title></head>
<body>
<form id="form1" runat="server">
<h2>修改楼宇</h2>
<p>修改后楼宇要重新审核。<a href="/Rest/Manage/AreaAdd.aspx">返回我提交的楼宇</a></p>
<uc:AreaAdd ID="AreaAdd1" runat="server" />
</form>
</body>
</html>
