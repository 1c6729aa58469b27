<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestNewsManageTemplate" %>
<asp:Repeater ID="dlt" runat="server" OnItemDataBound="dlt_ItemDataBound"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblMsg" runat="server" />
