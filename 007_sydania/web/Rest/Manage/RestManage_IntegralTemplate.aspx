<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:DataGrid ID="dataGrid" runat="server" OnItemDataBound="dataGrid_ItemDataBound" OnItemCreated="dataGrid_ItemCreated"></asp:DataGrid>
</form>
</body>
</html>
