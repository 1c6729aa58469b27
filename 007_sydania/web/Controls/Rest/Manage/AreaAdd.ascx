<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.AreaAdd" %>
<input type="hidden" id="hidID" runat="server" />
<asp:DropDownList ID="ddlProvince" runat="server" />
<asp:DropDownList ID="ddlCity" runat="server" />
<asp:DropDownList ID="ddlRegion" runat="server" />
<asp:DropDownList ID="ddlZone" runat="server" />
<asp:DropDownList ID="ddlBuildingClass" runat="server" />
<asp:TextBox ID="tbProvinceValue" runat="server" />
<asp:TextBox ID="tbCityValue" runat="server" />
<asp:TextBox ID="tbRegionValue" runat="server" />
<asp:TextBox ID="tbZoneValue" runat="server" />
<asp:TextBox ID="tbName" runat="server" />
<asp:TextBox ID="tbAddress" runat="server" />
<asp:TextBox ID="tbNote" runat="server" />
<asp:TextBox ID="tbMapInfo" runat="server" />
