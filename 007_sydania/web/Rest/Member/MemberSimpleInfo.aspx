<%@ Page Language="C#" Inherits="Rest_Member_MemberSimpleInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员资料</title></head>
<body>
<form id="form1" runat="server">
<div id="divInfo" runat="server"></div>
</form>
</body>
</html>
