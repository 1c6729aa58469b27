<%@ Page Language="C#" Inherits="Rest_Manage_RestDeliveryAreaAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestDeliveryAreaUpdate.ascx" TagPrefix="uc" TagName="RestDeliveryAreaUpdate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册新餐馆：送达的楼宇</title></head>
<body>
<form id="form1" runat="server">
<h2>第三步：送达的楼宇和起送标准</h2>
<uc:RestDeliveryAreaUpdate ID="RestDeliveryAreaUpdate1" runat="server" />
<p><asp:Button ID="btnPrev" runat="server" OnClick="btnPrev_Click" Text="上一步" /> <asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="下一步" /></p>
</form>
</body>
</html>
