<%@ Page Language="C#" Inherits="Rest_statistics_SendOrdersTimeStatis" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
<asp:TextBox ID="tbStartDate" runat="server" />
<asp:TextBox ID="tbEndDate" runat="server" />
<select id="ddlState" runat="server"></select>
<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
<asp:GridView ID="GridView1" runat="server" OnSorting="GridView1_Sorting"></asp:GridView>
<asp:Label ID="Mess" runat="server" />
<asp:Label ID="MMess" runat="server" />
</form>
</body>
</html>
