<%@ Page Language="C#" Inherits="Rest_Manage_RestDeliveryAreaUpdate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManageGuide.ascx" TagPrefix="uc" TagName="RestManageGuide" %>
<%@ Register Src="~/Controls/Rest/Manage/RestDeliveryAreaUpdate.ascx" TagPrefix="uc" TagName="RestDeliveryAreaUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改餐馆信息：送达的楼宇</title></head>
<body>
<form id="form1" runat="server">
<uc:RestManageGuide ID="RestManageGuide1" runat="server" />
<uc:RestDeliveryAreaUpdate ID="RestDeliveryAreaUpdate1" runat="server" />
</form>
</body>
</html>
