<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestBulletin" %>
<asp:HyperLink ID="hLnkBulletinClass" runat="server" />
<asp:HyperLink ID="hlnkRestName" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:HyperLink ID="hLnkBulletin" runat="server" />
<div id="divBulletinClass" runat="server"></div>
<input type="hidden" id="hidNewDays" runat="server" />
<input type="hidden" id="hidTitleLimit" runat="server" />
<div id="ulRestBulletin" runat="server"></div>
