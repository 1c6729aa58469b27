<%@ Page Language="C#" Inherits="adminweb_RegionManager" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>地区管理</title></head>
<body>
<form id="form1" runat="server">
<h2>地区管理</h2>
<p><label for="ProvDropDL">省份：</label><asp:DropDownList ID="ProvDropDL" runat="server" OnSelectedIndexChanged="ProvDropDL_SelectedIndexChanged" AutoPostBack="true" />
<label for="CityDropDL">城市：</label><asp:DropDownList ID="CityDropDL" runat="server" OnSelectedIndexChanged="CityDropDL_SelectedIndexChanged" AutoPostBack="true" />
<label for="TextName">地区名称：</label><asp:TextBox ID="TextName" runat="server" MaxLength="50" />
<asp:Button ID="BTSave" runat="server" Text="添加地区" OnClick="BTSave_Click" />
<asp:Label ID="Label2" runat="server" ForeColor="Red" /></p>
<p><asp:Label ID="Label1" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="RegionId" AllowPaging="true" PageSize="20" OnRowDataBound="GridView1_RowDataBound" OnRowEditing="GridView1_RowEditing" OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="RegionId" HeaderText="ID" ReadOnly="true" />
<asp:BoundField DataField="RegionName" HeaderText="地区名称" />
<asp:BoundField DataField="CityID" HeaderText="城市ID" ReadOnly="true" />
<asp:BoundField DataField="CityName" HeaderText="城市" ReadOnly="true" />
<asp:BoundField DataField="ProvinceID" HeaderText="省份ID" ReadOnly="true" />
<asp:BoundField DataField="ProvName" HeaderText="省份" ReadOnly="true" />
<asp:CommandField ShowEditButton="true" EditText="编辑" UpdateText="保存" CancelText="取消" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
