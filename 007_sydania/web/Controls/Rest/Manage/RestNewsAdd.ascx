<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestNewsAdd" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidRestNewsID" runat="server" />
<asp:TextBox ID="tbTitle" runat="server" />
<asp:TextBox ID="tbStartTime" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
<asp:DropDownList ID="ddlClass" runat="server" />
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" />
<asp:TextBox ID="tbEndTime" runat="server" />
