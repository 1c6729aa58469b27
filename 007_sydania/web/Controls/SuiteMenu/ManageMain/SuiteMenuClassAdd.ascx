<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuClassAdd" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidID" runat="server" />
<asp:CheckBoxList ID="chkLstDeliverDay" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
