<%@ Page Language="C#" Inherits="Rest_System_Template" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server"></div>
<div id="divContent" runat="server"></div>
<div id="divNow" runat="server"></div>
<div id="divTemplateList" runat="server"></div>
</form>
</body>
</html>
