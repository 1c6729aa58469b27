<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Bulletin.Default" %>
<h2>更多优惠信息：<asp:Label ID="lblZoneName" runat="server" Text="{0}" /></h2>
<input type="hidden" id="hidRestBulletinClassID" runat="server" value="0" />
<input type="hidden" id="hidNewDays" runat="server" value="7" />
<input type="hidden" id="hidTitleLimit" runat="server" value="30" />
<ul id="ulRestBulletin" runat="server"></ul>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="20" SelfURL="?ZoneID={1}&amp;PageNo={0}" />
