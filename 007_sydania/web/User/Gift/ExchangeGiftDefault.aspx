<%@ Page Language="C#" Inherits="User_Gift_ExchangeGiftDefault" ValidateRequest="false" %>
<asp:Repeater ID="rep" runat="server" OnItemDataBound="rpt_ItemDataBound">
<HeaderTemplate><table border="1"><tr></HeaderTemplate>
<ItemTemplate><td><img src="/getImage_<%# Eval("photoID") %>_100_100_0_0_0.aspx" alt="" width="100" height="100" /><br />
<a href="javascript:ShowGiftInfo(<%# Eval("id") %>)"><asp:Label ID="lblName" runat="server" Text='<%# Eval("name") %>' /></a><br />
<asp:Label ID="lblExpend" runat="server" Text='<%# Eval("expendIntegral") %>' />
<asp:Label ID="lblSpread" runat="server" Text='<%# Eval("spreadIntegral") %>' />
<asp:Label ID="lblUserValue" runat="server" Text='<%# Eval("UserValue") %>' />
数量：<input type="text" id="txtCommendAmount<%# Eval("id") %>" value="1" size="3" /> <input type="button" value="兑换" onclick="ExchangeGift(<%# Eval("id") %>, 'txtCommendAmount<%# Eval("id") %>')" /></td></ItemTemplate>
<FooterTemplate></tr></table></FooterTemplate>
</asp:Repeater>
<asp:Label ID="nonew" runat="server" />
