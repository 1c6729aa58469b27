<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestManage_NewsTemplate" %>
<asp:DataGrid ID="dataGrid" runat="server" OnItemDataBound="dataGrid_ItemDataBound" OnItemCreated="dataGrid_ItemCreated"></asp:DataGrid>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
