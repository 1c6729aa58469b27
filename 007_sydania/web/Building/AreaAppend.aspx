<%@ Page Language="C#" Inherits="adminweb_Building_AreaAppend" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlZone" runat="server" />
<asp:TextBox ID="txtLabel" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:RadioButton ID="rdOpen" runat="server" />
<Upload:InputFile ID="ClassPhoto" runat="server" />
<asp:TextBox ID="txtAddresss" runat="server" />
<asp:RadioButton ID="rdClose" runat="server" />
</form>
</body>
</html>
