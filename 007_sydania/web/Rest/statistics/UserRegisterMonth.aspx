<%@ Page Language="C#" Inherits="Rest_statistics_UserRegisterMonth" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
<asp:DropDownList ID="ddlStartYear" runat="server" />
<asp:DropDownList ID="ddlEndYear" runat="server" />
<asp:DropDownList ID="ddlEndMonth" runat="server" />
<asp:DropDownList ID="ddlStartMonth" runat="server" />
<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<select id="ddlState" runat="server"></select>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<span id="lblUserCount" runat="server"></span>
<span id="lblTotal" runat="server"></span>
<span id="lblTotalCount" runat="server"></span>
</form>
</body>
</html>
