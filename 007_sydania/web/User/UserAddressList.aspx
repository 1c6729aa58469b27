<%@ Page Language="C#" Inherits="User_UserAddressList" ValidateRequest="false" %>
<%@ Register Src="~/Controls/User/UserAddressList.ascx" TagPrefix="uc" TagName="Controls_User_UserAddressList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:Controls_User_UserAddressList ID="UserAddressList1" runat="server" />
</form>
</body>
</html>
