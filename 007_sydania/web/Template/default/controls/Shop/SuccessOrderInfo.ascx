<%@ Control Language="C#" Inherits="Template_Default_Controls_Shop_SuccessOrderInfo" %>
<asp:PlaceHolder ID="phInfo" runat="server"></asp:PlaceHolder>
<div id="OrderList" runat="server"></div>
<div id="orderCount" runat="server"></div>
<div id="totanddelivery" runat="server"></div>
<div id="divstate1" runat="server"></div>
<span id="spnTotalIntegral" runat="server"></span>
<span id="spactiveGet" runat="server"></span>
<div id="divstate3" runat="server"></div>
<div id="cuican" runat="server"></div>
<span id="lblToRate" runat="server"></span>
<a id="orderlink" runat="server"></a>
<input type="hidden" id="hidOrderAmount" runat="server" />
<input type="hidden" id="deldate" runat="server" />
<input type="hidden" id="deltime" runat="server" />
