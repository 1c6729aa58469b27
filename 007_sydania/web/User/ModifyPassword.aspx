<%@ Page Language="C#" Inherits="User_ModifyPassword" ValidateRequest="false" %>
<%@ Register Src="~/Controls/User/UserModifyPassword.ascx" TagPrefix="uc" TagName="UserModifyPassword" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
<uc:UserModifyPassword ID="UserModifyPassword1" runat="server" />
</form>
</body>
</html>
