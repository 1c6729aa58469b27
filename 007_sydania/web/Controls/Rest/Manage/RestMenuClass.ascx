<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuClass" %>
<asp:Label ID="lblRestID" runat="server" />
<asp:DataGrid ID="dataGrid" runat="server" OnItemCommand="dataGrid_ItemCommand" OnItemCreated="dataGrid_ItemCreated" OnEditCommand="dataGrid_EditCommand" OnDeleteCommand="dataGrid_DeleteCommand"></asp:DataGrid>
<asp:Label ID="lblID" runat="server" />
<asp:TextBox ID="txtName" runat="server" />
<asp:TextBox ID="txtRemark" runat="server" />
<asp:Button ID="btnCancel" runat="server" OnClick="btnCancel_Click" Text="btnCancel" />
<asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="btnSubmit" />
