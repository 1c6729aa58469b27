<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestBulletinAdd" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidRestBulletinID" runat="server" />
<asp:TextBox ID="tbTitle" runat="server" />
<asp:DropDownList ID="ddlClass" runat="server" />
<asp:TextBox ID="tbStartTime" runat="server" />
<asp:TextBox ID="tbEndTime" runat="server" />
<asp:Label ID="lblTimeSpan" runat="server" />
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" />
<input type="button" id="btnSubmit" runat="server" />
