<%@ Control Language="C#" Inherits="Controls_Shop_Info" %>
<asp:Label ID="restId" runat="server" Visible="false" />
<div>
<img id="spPhoto" runat="server" alt="营业状态" />
<b><%= Server.HtmlEncode(RestName) %></b> <%= RatePath %>
<div>联系人：<asp:Label ID="shopkeeper" runat="server" />　电话：<asp:Label ID="shopTel" runat="server" /></div>
<div id="_Content2" runat="server"></div>
<div id="Agree" runat="server"></div>
</div>
