<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuTable2ClassUnSelectMenuTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuTable2ClassUnSelectMenuTemplate.ascx" TagPrefix="uc" TagName="SuiteMenuTable2ClassUnSelectMenuTemplate" %>
<uc:SuiteMenuTable2ClassUnSelectMenuTemplate ID="SuiteMenuTable2ClassUnSelectMenuTemplate1" runat="server" />
