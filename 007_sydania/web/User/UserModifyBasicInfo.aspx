<%@ Page Language="C#" Inherits="User_UserModifyBasicInfo" ValidateRequest="false" %>
<%@ Register Src="~/Controls/User/UserModifyBasicInfo.ascx" TagPrefix="uc" TagName="UserModifyBasicInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>个人签名和交友目标</title></head>
<body>
<form id="form1" runat="server">
<uc:UserModifyBasicInfo ID="UserModifyBasicInfo1" runat="server" />
</form>
</body>
</html>
