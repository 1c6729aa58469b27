<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTable2ClassUnSelectMenuTemplate" %>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<select id="selMenuUnSelect" runat="server"></select>
