<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.ShopCommentsAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/ShopCommentsAdd.ascx" TagPrefix="uc" TagName="ShopCommentsAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加/修改留言</title></head>
<body>
<form id="form1" runat="server">
<uc:ShopCommentsAdd ID="ShopCommentsAdd1" runat="server" />
</form>
</body>
</html>
