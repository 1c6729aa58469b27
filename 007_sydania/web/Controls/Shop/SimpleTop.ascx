<%@ Control Language="C#" Inherits="Controls_Shop_SimpleTop" %>
<asp:Label ID="lblRestID" runat="server" />
<asp:Label ID="OrderCount" runat="server" />
<asp:Label ID="Limit" runat="server" />
<input type="hidden" id="hidNewDays" runat="server" />
<asp:Label ID="titleLimit" runat="server" />
<asp:Label ID="RestName" runat="server" />
