<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralInfoListTemplate" ValidateRequest="false" %>
<asp:Label ID="lblInfo" runat="server" />
<asp:Repeater ID="rep" runat="server" OnItemDataBound="rpt_ItemDataBound">
<HeaderTemplate><table border="1"><tr><th>时间</th><th>来源</th><th>获得积分</th><th>使用积分</th><th>说明</th><th>编号</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("getTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><asp:Label ID="lblSource" runat="server" Text='<%# Eval("source") %>' /></td>
<td><%# getAmout1(Convert.ToSingle(Eval("amount"))) %></td><td><%# getAmout(Convert.ToSingle(Eval("amount"))) %></td><td><%# Eval("note") %></td>
<td><asp:Label ID="lblOrderID" runat="server" Text='<%# Eval("orderID") %>' /><asp:Label ID="lblAmount" runat="server" Text='<%# Eval("amount") %>' Visible="false" /></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="没有积分记录！" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetIntegralPage" />
<asp:Label ID="lblSource0" runat="server" Visible="false" Text="系统赠送" />
<asp:Label ID="lblSource1" runat="server" Visible="false" Text="订餐获得" />
<asp:Label ID="lblSource2" runat="server" Visible="false" Text="推广获得" />
<asp:Label ID="lblSource_1" runat="server" Visible="false" Text="订单扣除" />
<asp:Label ID="lblSource_2" runat="server" Visible="false" Text="推广扣除" />
<asp:Label ID="lblSourceOther" runat="server" Visible="false" Text="其他" />
