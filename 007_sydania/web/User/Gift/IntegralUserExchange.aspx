<%@ Page Language="C#" Inherits="User_Gift_IntegralUserExchange" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:DropDownList ID="giftstate" runat="server" />
<asp:DataList ID="DataList1" runat="server" OnItemCommand="DataList1_ItemCommand"><ItemTemplate></ItemTemplate></asp:DataList>
<input type="hidden" id="hidRemark" runat="server" />
<asp:TextBox ID="tbNum" runat="server" />
<asp:TextBox ID="tbEmail" runat="server" />
<asp:TextBox ID="tbPhone" runat="server" />
<asp:TextBox ID="tbName" runat="server" />
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
</form>
</body>
</html>
