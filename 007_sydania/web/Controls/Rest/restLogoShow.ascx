<%@ Control Language="C#" Inherits="Controls_Rest_restLogoShow" %>
<asp:Label ID="lblID" runat="server" />
<asp:Label ID="restName" runat="server" />
<asp:Image ID="logoImage" runat="server" />
<asp:HyperLink ID="linkRestPage" runat="server" />
<asp:DropDownList ID="ddrLink" runat="server" />
