<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTable2Class" %>
<input type="hidden" id="hidRestID" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
