<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShopCommentsManageTemplate" %>
<asp:Label ID="lblMsg" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Repeater ID="rptComments" runat="server" OnItemDataBound="rptComments_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater>
