<%@ Page Language="C#" Inherits="Rest_statistics_AreaSales" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
<input type="hidden" id="hidType" runat="server" />
<div id="divTime" runat="server"></div>
<div id="divSelectTime" runat="server"></div>
<asp:Label ID="lblTime" runat="server" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<span id="lblTotal" runat="server"></span>
<select id="ddlState" runat="server"></select>
<input type="hidden" id="hidOrderByMark" runat="server" />
<input type="hidden" id="hidOrderByName" runat="server" />
<span id="lblTotalCount" runat="server"></span>
<asp:LinkButton ID="lbtAll" runat="server" OnClick="lbtAll_Click" Text="lbtAll" />
<asp:LinkButton ID="lbtDay" runat="server" OnClick="lbtDay_Click" Text="lbtDay" />
<asp:LinkButton ID="lbtDefined" runat="server" OnClick="lbtDefined_Click" Text="lbtDefined" />
<asp:LinkButton ID="lbtMonth" runat="server" OnClick="lbtMonth_Click" Text="lbtMonth" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
<asp:TextBox ID="tbStartDate" runat="server" />
</form>
</body>
</html>
