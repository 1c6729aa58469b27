<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestInfoShow" %>
<asp:Label ID="lblID" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
<asp:Label ID="lblAddress" runat="server" />
<asp:HyperLink ID="hlAddrPhoto" runat="server" />
<asp:HyperLink ID="hlDeliverNote" runat="server" />
<asp:Label ID="lblL" runat="server" />
<asp:Image ID="restLogo" runat="server" />
<asp:HyperLink ID="hl" runat="server" />
