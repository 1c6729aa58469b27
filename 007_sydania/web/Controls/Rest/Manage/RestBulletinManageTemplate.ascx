<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestBulletinManageTemplate" %>
<asp:Label ID="lblMsg" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Repeater ID="dlt" runat="server" OnItemDataBound="dlt_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater>
