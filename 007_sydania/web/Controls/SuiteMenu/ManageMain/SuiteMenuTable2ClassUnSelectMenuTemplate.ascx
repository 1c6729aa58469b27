<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTable2ClassUnSelectMenuTemplate" %>
<select id="selMenuUnSelect" runat="server" multiple="true" size="10" style="width:180px"></select>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
