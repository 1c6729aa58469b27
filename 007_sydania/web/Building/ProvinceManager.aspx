<%@ Page Language="C#" Inherits="adminweb_ProvinceManager" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>省份管理</title></head>
<body>
<form id="form1" runat="server">
<h2>省份管理</h2>
<p><label for="TextName">省份名称：</label><asp:TextBox ID="TextName" runat="server" MaxLength="50" />
<asp:Button ID="BTSave" runat="server" Text="添加省份" OnClick="BTSave_Click" />
<asp:Label ID="Label3" runat="server" ForeColor="Red" /></p>
<p><asp:Label ID="Label1" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Id" AllowPaging="true" PageSize="20" OnRowDataBound="GridView1_RowDataBound" OnRowEditing="GridView1_RowEditing" OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnPageIndexChanging="GridView1_PageIndexChanging">
<Columns>
<asp:BoundField DataField="Id" HeaderText="ID" ReadOnly="true" />
<asp:BoundField DataField="Name" HeaderText="省份名称" />
<asp:CommandField ShowEditButton="true" EditText="编辑" UpdateText="保存" CancelText="取消" />
<asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
</Columns>
</asp:GridView>
</form>
</body>
</html>
