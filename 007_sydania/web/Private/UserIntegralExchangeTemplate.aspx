<%@ Page Language="C#" Inherits="private_UserIntegralExchangeTemplate" ValidateRequest="false" %>
<asp:Label ID="lblGiftClass" runat="server" Visible="false" />
<input type="hidden" id="hdMyGift" runat="server" />
<asp:Repeater ID="rep" runat="server" OnItemDataBound="rpt_ItemDataBound">
<HeaderTemplate><table border="1"></HeaderTemplate>
<ItemTemplate><tr><td><img src="/getImage_<%# Eval("photoID") %>_100_100_0_0_0.aspx" alt="" width="100" height="100" /></td>
<td><a href="javascript:ShowGiftInfo(<%# Eval("id") %>)"><asp:Label ID="lblName" runat="server" Text='<%# Eval("name") %>' /></a>（<%# Eval("className") %>）<br />
<asp:Label ID="lblExpend" runat="server" Text='<%# Eval("expendIntegral") %>' />
<asp:Label ID="lblSpread" runat="server" Text='<%# Eval("spreadIntegral") %>' />
<asp:Label ID="lblUserValue" runat="server" Text='<%# Eval("UserValue") %>' />
库存：<%# Eval("stock") %>　已兑换：<%# Eval("ChangeCount") %><br />
数量：<input type="text" id="txtAmount<%# Eval("id") %>" value="1" size="3" /> <input type="button" value="兑换" onclick="ExchangeGift(<%# Eval("id") %>, 'txtAmount<%# Eval("id") %>')" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="暂时没有礼品！" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="8" IsDoPostBack="false" JavascriptFunction="ShowGiftPage" />
