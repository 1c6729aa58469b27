<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.AreaManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/AreaManageTemplate.ascx" TagPrefix="uc" TagName="AreaManageTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:AreaManageTemplate ID="AreaManageTemplate1" runat="server" />
</form>
</body>
</html>
