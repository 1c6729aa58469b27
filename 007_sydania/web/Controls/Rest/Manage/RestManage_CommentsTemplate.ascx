<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManage_CommentsTemplate" %>
<asp:DataGrid ID="dataGrid" runat="server" OnItemDataBound="dataGrid_ItemDataBound" OnItemCreated="dataGrid_ItemCreated"></asp:DataGrid>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
