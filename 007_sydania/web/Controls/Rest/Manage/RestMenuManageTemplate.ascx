<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuManageTemplate" %>
<asp:Repeater ID="rptRestMenu" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblMsg" runat="server" />
