<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderQuery" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestOrderQuery.ascx" TagPrefix="uc" TagName="Controls_Rest_Manage_RestOrderQuery" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单报表</title></head>
<body>
<form id="form1" runat="server">
<uc:Controls_Rest_Manage_RestOrderQuery ID="RestOrderQuery1" runat="server" />
</form>
</body>
</html>
