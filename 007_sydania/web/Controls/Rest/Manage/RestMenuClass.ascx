<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuClass" %>
<h3>菜品分类</h3>
<asp:Label ID="lblRestID" runat="server" Visible="false" />
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false" OnItemCommand="dataGrid_ItemCommand" OnItemCreated="dataGrid_ItemCreated" OnEditCommand="dataGrid_EditCommand" OnDeleteCommand="dataGrid_DeleteCommand">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="编号" />
<asp:BoundColumn DataField="name" HeaderText="分类名称" />
<asp:BoundColumn DataField="note" HeaderText="说明" />
<asp:ButtonColumn CommandName="orderUp" Text="上移" />
<asp:ButtonColumn CommandName="orderDown" Text="下移" />
<asp:EditCommandColumn EditText="修改" />
<asp:ButtonColumn CommandName="Delete" Text="删除" />
</Columns>
</asp:DataGrid>
<asp:Label ID="lblID" runat="server" Text="0" Visible="false" />
<p><label for="<%= txtName.ClientID %>">分类名称：</label><asp:TextBox ID="txtName" runat="server" />
<label for="<%= txtRemark.ClientID %>">说明：</label><asp:TextBox ID="txtRemark" runat="server" />
<asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text=" 增加 " />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="取消" Visible="false" /></p>
