<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderSimple" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestOrderSimple.ascx" TagPrefix="uc" TagName="Controls_Rest_Manage_RestOrderSimple" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单处理</title></head>
<body>
<form id="form1" runat="server">
<uc:Controls_Rest_Manage_RestOrderSimple ID="RestOrderSimple1" runat="server" />
</form>
</body>
</html>
