<%@ Control Language="C#" Inherits="Controls_MyDelivery_SearchShopBulletin" %>
<h3>餐馆优惠公告</h3>
<asp:Label ID="lblRestBulletinClassID" runat="server" Text="0" Visible="false" />
<asp:Label ID="lblTitleLimit" runat="server" Text="20" Visible="false" />
<asp:Label ID="lblNewDays" runat="server" Text="7" Visible="false" />
<ul id="ulRestBulletin" runat="server"></ul>
<asp:Label ID="lblMsg" runat="server" Text="送餐到这里的餐馆暂时没有优惠公告" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" SendPageNo="true" />
