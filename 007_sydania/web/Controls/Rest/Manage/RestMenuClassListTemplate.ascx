<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuClassListTemplate" %>
<asp:Repeater ID="repMenuClass" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<asp:Label ID="lblRestID" runat="server" />
