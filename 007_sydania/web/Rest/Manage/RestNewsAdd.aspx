<%@ Page Language="C#" Inherits="Rest_Manage_RestNewsAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestNewsAdd.ascx" TagPrefix="uc" TagName="RestNewsAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>发布新闻</title></head>
<body>
<form id="form1" runat="server">
<uc:RestNewsAdd ID="RestNewsAdd1" runat="server" />
</form>
</body>
</html>
