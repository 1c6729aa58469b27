<%@ Control Language="C#" Inherits="sydania.Web.App_Code.Controls_Shop_Top" %>
<asp:Label ID="lblRestID" runat="server" />
<asp:Label ID="Limit" runat="server" />
<asp:Label ID="titleLimit" runat="server" />
<asp:Label ID="LogoName" runat="server" />
<asp:HiddenField ID="hidNewDays" runat="server" />
<asp:HyperLink ID="linkRestPage" runat="server" />
<asp:Image ID="logoImage" runat="server" />
<div id="divTop" runat="server"></div>
<div id="divBannaRight" runat="server"></div>
<div id="divNav" runat="server"></div>
<div id="TopNotice" runat="server"></div>
<a id="lnkDefault" runat="server"></a>
<a id="lnkBulletin" runat="server"></a>
<a id="lnkIntro" runat="server"></a>
<a id="lnkNews" runat="server"></a>
<a id="lnkRecruitment" runat="server"></a>
<a id="lnkRegister" runat="server"></a>
<a id="lnkIntegral" runat="server"></a>
