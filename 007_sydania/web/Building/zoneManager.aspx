<%@ Page Language="C#" Inherits="adminweb_zoneManager" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="BTSave" runat="server" OnClick="BTSave_Click" Text="BTSave" />
<asp:DropDownList ID="CityDropDL" runat="server" OnSelectedIndexChanged="CityDropDL_SelectedIndexChanged" AutoPostBack="true" />
<asp:GridView ID="GridView1" runat="server" OnRowDataBound="GridView1_RowDataBound" OnRowEditing="GridView1_RowEditing" OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnPageIndexChanging="GridView1_PageIndexChanging"></asp:GridView>
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:DropDownList ID="ProvDropDL" runat="server" OnSelectedIndexChanged="ProvDropDL_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="RegionDropDL" runat="server" OnSelectedIndexChanged="RegionDropDL_SelectedIndexChanged" AutoPostBack="true" />
<asp:TextBox ID="TextName" runat="server" />
</form>
</body>
</html>
