<%@ Page Language="C#" Inherits="User_UserAddressList" ValidateRequest="false" %>
<%@ Register Src="~/Controls/User/UserAddressList.ascx" TagPrefix="uc" TagName="Controls_User_UserAddressList" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的送餐地址</title></head>
<body>
<form id="form1" runat="server">
<h2>我的送餐地址</h2>
<p><a href="/User/UserAddressAppend.aspx">添加送餐地址</a> <a href="/User/Default.aspx">返回会员中心</a></p>
<uc:Controls_User_UserAddressList ID="UserAddressList1" runat="server" />
</form>
</body>
</html>
