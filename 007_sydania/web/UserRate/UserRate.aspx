<%@ Page Language="C#" Inherits="UserRate_UserRate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<span id="spOrderId" runat="server"></span>
<span id="spRestName" runat="server"></span>
<div id="_RName" runat="server"></div>
</form>
</body>
</html>
