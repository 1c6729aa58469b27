<%@ Page Language="C#" Inherits="Rest_statistics_SalesDay" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server"></div>
<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
<asp:TextBox ID="tbStartDate" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
<select id="ddlState" runat="server"></select>
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="Button1" />
<span id="lblTotalCount" runat="server"></span>
<span id="lblTotal" runat="server"></span>
<asp:Button ID="Button2" runat="server" OnClick="Button2_Click" Text="Button2" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<div id="divContent" runat="server"></div>
</form>
</body>
</html>
