<%@ Control Language="C#" Inherits="Controls_Private_Order" %>
<input type="hidden" id="hidToday" runat="server" />
<input type="hidden" id="hidTomorrow" runat="server" />
