<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManage_BulletinTemplate" %>
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false" OnItemDataBound="dataGrid_ItemDataBound">
<Columns>
<asp:BoundColumn DataField="Id" HeaderText="编号" />
<asp:BoundColumn DataField="Name" HeaderText="店铺名称" />
<asp:HyperLinkColumn Text="管理公告" HeaderText="操作" DataNavigateUrlField="Id" DataNavigateUrlFormatString="/Rest/Manage/RestBulletinManage.aspx?restId={0}" />
</Columns>
</asp:DataGrid>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
