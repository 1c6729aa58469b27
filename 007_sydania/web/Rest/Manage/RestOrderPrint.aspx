<%@ Page Language="C#" Inherits="Rest_Manage_RestOrderPrint" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestOrderPrint.ascx" TagPrefix="uc" TagName="Controls_Rest_Manage_RestOrderPrint" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单打印</title></head>
<body>
<form id="form1" runat="server">
<uc:Controls_Rest_Manage_RestOrderPrint ID="RestOrderPrint1" runat="server" />
</form>
</body>
</html>
