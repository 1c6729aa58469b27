<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestBulletinList2" %>
<input type="hidden" id="hidRestID" runat="server" />
<a id="hLnkMore" runat="server"></a>
<input type="hidden" id="hidLimit" runat="server" />
<input type="hidden" id="hidNewDays" runat="server" />
<input type="hidden" id="hidTitleLimit" runat="server" />
<div id="ulRestBulletin" runat="server"></div>
