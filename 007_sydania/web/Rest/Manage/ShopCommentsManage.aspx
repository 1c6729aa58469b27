<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.ShopCommentsManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/ShopCommentsManage.ascx" TagPrefix="uc" TagName="ShopCommentsManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
<uc:ShopCommentsManage ID="ShopCommentsManage1" runat="server" />
</form>
</body>
</html>
