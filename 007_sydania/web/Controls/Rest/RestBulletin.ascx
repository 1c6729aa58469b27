<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestBulletin" %>
<div>
<asp:HyperLink ID="hlnkRestName" runat="server" NavigateUrl="/Rest/{0}.shtml" /> &gt;
<asp:HyperLink ID="hLnkBulletin" runat="server" NavigateUrl="/Shop/{0}/BulletinClass/0/1.shtml" Text="店铺公告" />
<span id="divBulletinClass" runat="server">&gt; <asp:HyperLink ID="hLnkBulletinClass" runat="server" NavigateUrl="/Shop/{0}/BulletinClass/{1}/1.shtml" /></span>
</div>
<input type="hidden" id="hidNewDays" runat="server" value="7" />
<input type="hidden" id="hidTitleLimit" runat="server" value="30" />
<ul id="ulRestBulletin" runat="server"></ul>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" SelfURL="/Shop/{1}/BulletinClass/{2}/{0}.shtml" />
