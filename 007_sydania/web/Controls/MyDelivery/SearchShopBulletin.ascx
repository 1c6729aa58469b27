<%@ Control Language="C#" Inherits="Controls_MyDelivery_SearchShopBulletin" %>
<asp:Label ID="lblRestBulletinClassID" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblTitleLimit" runat="server" />
<asp:Label ID="lblNewDays" runat="server" />
<div id="ulRestBulletin" runat="server"></div>
<asp:Label ID="lblMsg" runat="server" />
