<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuContentManage" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:Label ID="lblSMClassName" runat="server" />
<asp:Label ID="lblSMTableName" runat="server" />
<select id="selConfig" runat="server"></select>
<select id="selClass" runat="server"></select>
<select id="selDeliverTime" runat="server"></select>
<select id="selMenuTable" runat="server"></select>
<asp:Label ID="lblSMConfigName" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidSmClassID" runat="server" />
<asp:HiddenField ID="hidMenuID" runat="server" />
<asp:HiddenField ID="hidConfigID" runat="server" />
<select id="selElementClass" runat="server"></select>
