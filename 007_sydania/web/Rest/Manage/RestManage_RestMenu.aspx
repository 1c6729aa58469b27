<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenu.ascx" TagPrefix="uc" TagName="RestMenu" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜单管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestMenu ID="RestMenu1" runat="server" />
</form>
</body>
</html>
