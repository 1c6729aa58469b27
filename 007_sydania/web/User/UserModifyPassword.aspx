<%@ Page Language="C#" Inherits="User_UserModifyPassword" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<%-- Controls_User_UserModifyPassword UserModifyPassword1: no markup --%>
</form>
</body>
</html>
