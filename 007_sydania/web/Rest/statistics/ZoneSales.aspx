<%@ Page Language="C#" Inherits="Rest_statistics_ZoneSales" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
<asp:TextBox ID="tbStartDate" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
<span id="lblTotal" runat="server"></span>
<span id="lblTotalCount" runat="server"></span>
<input type="hidden" id="hidType" runat="server" />
<div id="divTime" runat="server"></div>
<div id="divSelectTime" runat="server"></div>
<asp:Label ID="lblTime" runat="server" />
<input type="hidden" id="hidOrderByName" runat="server" />
<input type="hidden" id="hidOrderByMark" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<select id="ddlState" runat="server"></select>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<asp:LinkButton ID="lbtDay" runat="server" OnClick="lbtDay_Click" Text="lbtDay" />
<asp:LinkButton ID="lbtMonth" runat="server" OnClick="lbtMonth_Click" Text="lbtMonth" />
<asp:LinkButton ID="lbtAll" runat="server" OnClick="lbtAll_Click" Text="lbtAll" />
<asp:LinkButton ID="lbtDefined" runat="server" OnClick="lbtDefined_Click" Text="lbtDefined" />
</form>
</body>
</html>
