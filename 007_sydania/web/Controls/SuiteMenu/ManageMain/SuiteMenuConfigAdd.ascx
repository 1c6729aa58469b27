<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuConfigAdd" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidSmClassID" runat="server" />
<asp:HiddenField ID="hidMenuID" runat="server" />
<asp:HiddenField ID="hidConfigID" runat="server" />
<select id="selClass" runat="server"></select>
<select id="selMenuTable" runat="server"></select>
<asp:TextBox ID="tbName" runat="server" />
<asp:TextBox ID="tbPrice" runat="server" />
<asp:TextBox ID="tbOrderNumber" runat="server" />
<input type="radio" id="standrule" runat="server" />
<asp:Label ID="spnIntegral" runat="server" />
<input type="radio" id="sperule" runat="server" />
<asp:TextBox ID="tbIntegral" runat="server" />
