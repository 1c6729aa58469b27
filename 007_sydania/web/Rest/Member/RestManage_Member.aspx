<%@ Page Language="C#" Inherits="Rest_Member_RestManage_Member" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
</form>
</body>
</html>
