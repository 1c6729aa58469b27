<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralInfoList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:TextBox ID="tbStartDate" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
</form>
</body>
</html>
