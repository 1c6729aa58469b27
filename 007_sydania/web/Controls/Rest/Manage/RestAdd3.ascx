<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestAdd3" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:Label ID="lblID" runat="server" />
<asp:TextBox ID="tbEmail" runat="server" />
<asp:TextBox ID="tbQQMsn" runat="server" />
<asp:TextBox ID="tbHttp" runat="server" />
<asp:TextBox ID="tbSettlement" runat="server" />
<asp:RadioButton ID="rdbOrderNote1" runat="server" />
<asp:RadioButton ID="rdbOrderNote2" runat="server" />
<asp:TextBox ID="tbStallAmount" runat="server" />
<asp:TextBox ID="tbPAmount" runat="server" />
<asp:TextBox ID="tbBAmount" runat="server" />
<asp:TextBox ID="tbPolicy" runat="server" />
<asp:TextBox ID="tbDiscount" runat="server" />
<asp:TextBox ID="tbTraffic" runat="server" />
<asp:Button ID="btnPrev" runat="server" OnClick="btnPrev_Click" Text="btnPrev" />
<asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="btnSubmit" />
