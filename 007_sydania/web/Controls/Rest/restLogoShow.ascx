<%@ Control Language="C#" Inherits="Controls_Rest_restLogoShow" %>
<asp:Label ID="lblID" runat="server" Visible="false" />
<asp:HyperLink ID="linkRestPage" runat="server" NavigateUrl="/Rest/{0}.shtml"><asp:Image ID="logoImage" runat="server" ImageUrl="/getImage_{0}_120_90_0_0_0_3.shtml" AlternateText="餐馆标志" /></asp:HyperLink>
<b><asp:Label ID="restName" runat="server" /></b>
<asp:DropDownList ID="ddrLink" runat="server" onchange="if (this.value) location.href = this.value;">
<asp:ListItem Value="" Text="快速导航" /><asp:ListItem Value="/" Text="首页" /><asp:ListItem Value="/Private/MyOrder.aspx" Text="我的订单" /><asp:ListItem Value="/User/Default.aspx" Text="会员中心" />
</asp:DropDownList>
