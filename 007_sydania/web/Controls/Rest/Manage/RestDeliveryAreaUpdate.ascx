<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestDeliveryAreaUpdate" %>
<input type="hidden" id="hidShopId" runat="server" />
<div id="divDeliveryArea" runat="server"></div>
