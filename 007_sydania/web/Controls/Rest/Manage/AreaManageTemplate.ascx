<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.AreaManageTemplate" %>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblMsg" runat="server" />
<asp:Repeater ID="repArea" runat="server" OnItemDataBound="repArea_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater>
