<%@ Control Language="C#" Inherits="Controls_Shop_SimpleTop" %>
<asp:Label ID="lblRestID" runat="server" Visible="false" />
<asp:Label ID="Limit" runat="server" Text="3" Visible="false" />
<asp:Label ID="titleLimit" runat="server" Text="20" Visible="false" />
<input type="hidden" id="hidNewDays" runat="server" value="7" />
<div><a href="/">首页</a> <a href="/Rest/<%= lblRestID.Text %>.shtml"><asp:Label ID="RestName" runat="server" /></a>　今天的订单：<asp:Label ID="OrderCount" runat="server" Text="0" /> 份 <a href="/Private/MyOrder.aspx">查看</a></div>
<marquee id="TopNotice" runat="server" scrollamount="3"></marquee>
