<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuTableTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuTableTemplate.ascx" TagPrefix="uc" TagName="SuiteMenuTableTemplate" %>
<uc:SuiteMenuTableTemplate ID="SuiteMenuTableTemplate1" runat="server" />
