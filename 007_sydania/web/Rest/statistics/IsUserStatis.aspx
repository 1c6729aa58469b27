<%@ Page Language="C#" Inherits="Rest_statistics_IsUserStatis" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
<span id="lblTotal" runat="server"></span>
<select id="ddlState" runat="server"></select>
<span id="lblTotalCount" runat="server"></span>
<asp:TextBox ID="tbEndDate" runat="server" />
<asp:TextBox ID="tbStartDate" runat="server" />
</form>
</body>
</html>
