<%@ Control Language="C#" Inherits="Controls_MyDelivery_MyAddress" %>
<input type="hidden" id="hdHistoryUserAddressId" runat="server" />
