<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.ShopCommentsManageTemplate" %>
<asp:Repeater ID="rptComments" runat="server" OnItemDataBound="rptComments_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblMsg" runat="server" />
