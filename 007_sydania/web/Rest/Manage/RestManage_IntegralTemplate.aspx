<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的餐厅</title></head>
<body>
<form id="form1" runat="server">
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false" OnItemDataBound="dataGrid_ItemDataBound" OnItemCreated="dataGrid_ItemCreated">
<Columns>
<asp:BoundColumn DataField="Id" HeaderText="编号" />
<asp:HyperLinkColumn DataTextField="Name" DataNavigateUrlField="Id" DataNavigateUrlFormatString="/Rest/{0}.shtml" Target="_blank" HeaderText="餐厅名称" />
<asp:BoundColumn DataField="ClassName" HeaderText="类别" />
<asp:BoundColumn DataField="RegionName" HeaderText="地区" />
<asp:HyperLinkColumn Text="积分设置" DataNavigateUrlField="Id" DataNavigateUrlFormatString="/Rest/Manage/RestManage_IntegralSetting.aspx?restID={0}" Target="_top" HeaderText="管理" />
<asp:ButtonColumn Text="删除" CommandName="Delete" ButtonType="LinkButton" HeaderText="删除" />
</Columns>
</asp:DataGrid>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" SendPageNo="true" />
</form>
</body>
</html>
