<%@ Control Language="C#" Inherits="Controls_Shop_Info" %>
<asp:Label ID="restId" runat="server" />
<img id="spPhoto" runat="server" />
<asp:Label ID="shopkeeper" runat="server" />
<asp:Label ID="shopTel" runat="server" />
<div id="Agree" runat="server"></div>
<div id="_Content2" runat="server"></div>
