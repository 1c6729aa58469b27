<%@ Page Language="C#" Inherits="Rest_statistics_SalesMonth" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="ddlEndMonth" runat="server" />
<asp:DropDownList ID="ddlStartMonth" runat="server" />
<asp:DropDownList ID="ddlStartYear" runat="server" />
<asp:DropDownList ID="ddlEndYear" runat="server" />
<select id="ddlState" runat="server"></select>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
<span id="lblTotal" runat="server"></span>
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
<span id="lblTotalCount" runat="server"></span>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
</form>
</body>
</html>
