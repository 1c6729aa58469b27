<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestOrderSimple" %>
<input type="hidden" id="hdType" runat="server" />
<input type="hidden" id="SoState" runat="server" />
<input type="hidden" id="orderSimpleTime" runat="server" />
<input type="text" id="tbBeginDeliverDate" runat="server" />
<input type="text" id="tbEndDeliverDate" runat="server" />
<input type="hidden" id="yudingtime" runat="server" />
