<%@ Control Language="C#" Inherits="Template_Default_Controls_BulletinList" %>
<div id="subclass" runat="server"></div>
<div id="ulRestBulletin" runat="server"></div>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblMsg" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidLimit" runat="server" />
<asp:HiddenField ID="hidTitleLimit" runat="server" />
<asp:HiddenField ID="hidNewDays" runat="server" />
