<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManageGuide" %>
<asp:HyperLink ID="hLnk1" runat="server" />
<asp:HyperLink ID="hLnk2" runat="server" />
<asp:HyperLink ID="hLnkDeliverArea" runat="server" />
<asp:HyperLink ID="hLnk3" runat="server" />
<div id="divGuide" runat="server"></div>
