<%@ Control Language="C#" Inherits="Controls_MyDelivery_Top" %>
<asp:Label ID="OrderCount" runat="server" />
