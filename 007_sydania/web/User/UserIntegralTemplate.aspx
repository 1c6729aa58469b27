<%@ Page Language="C#" Inherits="user_UserIntegralTemplate" ValidateRequest="false" %>
<asp:Repeater ID="rep" runat="server" OnItemDataBound="rpt_ItemDataBound">
<HeaderTemplate><table border="1"><tr><th>时间</th><th>获得积分</th><th>使用积分</th><th>说明</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("getTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><asp:Label ID="lblAmount" runat="server" Text='<%# Eval("amount") %>' /></td><td><asp:Label ID="lblAmount2" runat="server" /></td><td><%# Eval("note") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="暂时没有积分记录！" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetIntegralPage" />
