<%@ Control Language="C#" Inherits="Controls_Shop_Navigation" %>
<a id="lnkDefault" runat="server"></a>
<a id="lnkIntro" runat="server"></a>
<a id="lnkBulletin" runat="server"></a>
<a id="lnkNews" runat="server"></a>
<a id="lnkRecruitment" runat="server"></a>
