<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManage_RestMenuTemplate" %>
<asp:DataGrid ID="dataGrid" runat="server" AutoGenerateColumns="false" OnItemDataBound="dataGrid_ItemDataBound">
<Columns>
<asp:BoundColumn DataField="Id" HeaderText="编号" />
<asp:BoundColumn DataField="Name" HeaderText="店铺名称" />
<asp:TemplateColumn HeaderText="菜单类型"><ItemTemplate><input type="hidden" id="hidSClassID" runat="server" value='<%# Eval("SClassId") %>' /><input type="hidden" id="hidMenuType" runat="server" value='<%# Eval("menutype") %>' /><select id="selMenuType" runat="server" onchange='<%# "SetMenuType(" + Eval("Id") + ", this)" %>' DataSource='<%# new ListItem[] { new ListItem("普通菜单", "0"), new ListItem("套餐", "1") } %>' DataTextField="Text" DataValueField="Value"></select></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><asp:HyperLink ID="lnkManage" runat="server" Text="管理菜单" NavigateUrl='<%# string.Format(Convert.ToInt32(Eval("menutype")) == 1 ? "/SuiteMenu/ManageMain/SuiteMenuManage.aspx?restId={0}" : "/Rest/Manage/RestMenuManage.aspx?restId={0}", Eval("Id")) %>' /></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
