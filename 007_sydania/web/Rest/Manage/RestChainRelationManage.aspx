<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestChainRelationManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestChainRelationManage.ascx" TagPrefix="uc" TagName="RestChainRelationManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>连锁店管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestChainRelationManage ID="RestChainRelationManage1" runat="server" />
</form>
</body>
</html>
