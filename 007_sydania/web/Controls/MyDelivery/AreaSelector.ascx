<%@ Control Language="C#" Inherits="Controls_MyDelivery_AreaSelector" %>
<input type="hidden" id="hdHistoryAreaId" runat="server" />
<input type="hidden" id="hdHistoryAreaName" runat="server" />
<input type="hidden" id="hdHistoryAreaAddress" runat="server" />
<input type="hidden" id="hdHistoryAreaPhotoId" runat="server" />
