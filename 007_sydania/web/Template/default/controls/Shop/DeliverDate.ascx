<%@ Control Language="C#" Inherits="Controls_Shop_DeliverDate" %>
<asp:Label ID="restId" runat="server" />
<input type="hidden" id="hdweekcount" runat="server" />
<div id="order" runat="server"></div>
<div id="week" runat="server"></div>
