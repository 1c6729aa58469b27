<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuElementManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuElementManageTemplate.ascx" TagPrefix="uc" TagName="SuiteMenuElementManageTemplate" %>
<uc:SuiteMenuElementManageTemplate ID="SuiteMenuElementManageTemplate1" runat="server" />
