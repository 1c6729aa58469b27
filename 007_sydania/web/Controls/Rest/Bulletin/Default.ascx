<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Bulletin.Default" %>
<asp:Label ID="lblZoneName" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<input type="hidden" id="hidRestBulletinClassID" runat="server" />
<input type="hidden" id="hidNewDays" runat="server" />
<input type="hidden" id="hidTitleLimit" runat="server" />
<div id="ulRestBulletin" runat="server"></div>
