<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/Bulletin.ascx" TagPrefix="uc" TagName="Bulletin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公告管理</title></head>
<body>
<form id="form1" runat="server">
<uc:Bulletin ID="Bulletin1" runat="server" />
</form>
</body>
</html>
