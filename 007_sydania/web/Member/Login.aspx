<%@ Page Language="C#" Inherits="sydania.Web.Member.Login" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Member/UserLogin.ascx" TagPrefix="uc" TagName="UserLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员登录</title></head>
<body>
<form id="form1" runat="server">
<uc:UserLogin ID="UserLogin1" runat="server" />
</form>
</body>
</html>
