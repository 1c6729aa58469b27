<%@ Page Language="C#" Inherits="Rest_statistics_UserRegisterSales" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server"></div>
<asp:HiddenField ID="hidType" runat="server" />
<asp:LinkButton ID="lbtDay" runat="server" OnClick="lbtDay_Click" Text="lbtDay" />
<asp:LinkButton ID="lbtMonth" runat="server" OnClick="lbtMonth_Click" Text="lbtMonth" />
<asp:LinkButton ID="lbtAll" runat="server" OnClick="lbtAll_Click" Text="lbtAll" />
<asp:LinkButton ID="lbtDefined" runat="server" OnClick="lbtDefined_Click" Text="lbtDefined" />
<asp:Label ID="lblTime" runat="server" />
<div id="divTime" runat="server"></div>
<asp:TextBox ID="tbStartDate" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
<div id="divSelectTime" runat="server"></div>
<select id="ddlState" runat="server"></select>
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="Button1" />
<span id="lblTotalCount" runat="server"></span>
<span id="lblTotal" runat="server"></span>
<asp:Button ID="Button2" runat="server" OnClick="Button2_Click" Text="Button2" />
<asp:HiddenField ID="hidOrderByName" runat="server" />
<asp:HiddenField ID="hidOrderByMark" runat="server" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<div id="divContent" runat="server"></div>
</form>
</body>
</html>
