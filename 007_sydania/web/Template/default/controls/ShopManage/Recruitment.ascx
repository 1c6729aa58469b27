<%@ Control Language="C#" Inherits="Template_Default_Controls_ShopManage_Recruitment" %>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<input type="hidden" id="hidTitleLimit" runat="server" />
<div id="ulRestBulletin" runat="server"></div>
<asp:Label ID="lblMsg" runat="server" />
